// Stand-in for the PInvoke.User32 package (not served here): the Windows window manager.
// No window on this system answers late or hangs, so a message is answered at once and no window is hung.
using System;

namespace PInvoke
{
    public static class User32
    {
        public enum WindowMessage
        {
            WM_USER = 0x0400,
        }

        [Flags]
        public enum SendMessageTimeoutFlags
        {
            SMTO_NORMAL = 0x0000,
        }

        public static IntPtr SendMessageTimeout(IntPtr hWnd, WindowMessage msg, IntPtr wParam, IntPtr lParam, SendMessageTimeoutFlags flags, int timeout, out IntPtr pdwResult)
        {
            pdwResult = IntPtr.Zero;
            return new IntPtr(1);
        }

        public static bool IsHungAppWindow(IntPtr hWnd)
        {
            return false;
        }
    }
}
