/*
 * Declares the Win32 EnumDisplayMonitors import from user32, together with its callback delegate
 * and rectangle class, for listing display monitors.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace ScreenHelper
{
    static class NativeMethods
    {
        /// <summary>
        /// Passed as hdc so the enumeration covers every display monitor instead of only those
        /// touching a device context.
        /// </summary>
        public static HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);
        /// <summary>
        /// Called once per monitor; returning true continues the enumeration and returning false
        /// stops it.
        /// </summary>
        public delegate bool MonitorEnumProc(IntPtr monitor, IntPtr hdc, IntPtr lprcMonitor, IntPtr lParam);
        [DllImport(ExternDll.User32, EntryPoint = "EnumDisplayMonitors", ExactSpelling = true)]
        public static extern bool EnumDisplayMonitors(HandleRef hdc, COMRECT rcClip, MonitorEnumProc lpfnEnum, IntPtr dwData);


        /// <summary>
        /// Sequential layout of four ints matches the Win32 RECT, and a class marshals as a
        /// pointer, so passing null means no clipping rectangle.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class COMRECT
        {
            public int left;

            public int top;

            public int right;

            public int bottom;
        }
    }
}
