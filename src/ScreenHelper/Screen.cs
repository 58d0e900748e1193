/*
 * Counts attached display monitors: ScreensCount asks EnumDisplayMonitors to call back once per
 * monitor, and the callback adds one Screen per call and returns true to continue enumerating.
 */
using System;
using System.Collections;

namespace ScreenHelper
{
    internal class ExternDll
    {
        public const string User32 = "user32.dll";

        public const string Gdi32 = "gdi32.dll";
    }

    public class Screen
    {
        public static int ScreensCount
        {
            get
            {
                var callback = new MonitorEnumCallback();
                var proc = new NativeMethods.MonitorEnumProc(callback.Callback);

                NativeMethods.EnumDisplayMonitors(NativeMethods.NullHandleRef, null, proc, IntPtr.Zero);

                return callback.Screens.Count;
            }
        }

        private class MonitorEnumCallback
        {
            public ArrayList Screens { get; private set; }

            public MonitorEnumCallback()
            {
                Screens = new ArrayList();
            }

            /// <summary>
            /// The Screen objects carry no data; only the number added is read.
            /// </summary>
            public bool Callback(IntPtr monitor, IntPtr hdc, IntPtr lprcMonitor, IntPtr lparam)
            {
                Screens.Add(new Screen());
                return true;
            }
        }
    }
}
