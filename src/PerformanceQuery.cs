using System;
using System.Linq;
using System.Diagnostics;
using PInvoke;

namespace SolneZo
{
    /// <summary>
	/// Provides a query to collect a performance counter value from a performance counter.
	/// </summary>
    public class PerformanceQuery:IDisposable
    {
        private PerformanceCounter PerformanceCounter_= null;

        public PerformanceQuery(PerformanceCounter performanceCounter)
        {
            PerformanceCounter_ = performanceCounter;
        }

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public void Dispose()
        {
            PerformanceCounter_.Dispose();
        }
        /// <summary>
        /// Returns the next floating-point sample of the performance counter this performance counter associates with.
        /// </summary>
        /// <returns></returns>
        public float GetNextFloatValue()
        {
            return PerformanceCounter_.NextValue();
        }

        /// <summary>
        /// Returns the next unsigned integer 32-bit sample of the performance counter this performance counter associates with.
        /// </summary>
        /// <returns></returns>
        public uint GetNextUint32Value()
        {
            return (uint)PerformanceCounter_.NextValue();
        }

        /// <summary>
        /// Returns the number of milliseconds of the current system time.
        /// </summary>
        /// <returns></returns>
        public static long GetUnixTimeStamp()
        {
            DateTime now = DateTime.UtcNow;
            DateTime d1 = new DateTime(1970, 1, 1, 0, 0, 0);
            return (now.Ticks - d1.Ticks) / TimeSpan.TicksPerMillisecond;
        }
    }
}
