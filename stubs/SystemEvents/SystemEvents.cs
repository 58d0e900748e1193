// Stand-in for Microsoft.Win32.SystemEvents, which only throws PlatformNotSupportedException here.
// There are no power events on this system: the event can be subscribed to and is never raised.
using System;

namespace Microsoft.Win32
{
    public enum PowerModes
    {
        Resume = 1,
        StatusChange = 2,
        Suspend = 3,
    }

    public class PowerModeChangedEventArgs : EventArgs
    {
        public PowerModeChangedEventArgs(PowerModes mode)
        {
            Mode = mode;
        }

        public PowerModes Mode { get; }
    }

    public delegate void PowerModeChangedEventHandler(object sender, PowerModeChangedEventArgs e);

    public static class SystemEvents
    {
        public static event PowerModeChangedEventHandler PowerModeChanged
        {
            add { }
            remove { }
        }
    }
}
