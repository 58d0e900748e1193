/*
 * Samples one process's performance once a second on a timer and raises statUpdate with a
 * ProcessStatUpdateArgs for each sample. Instances come from CreateProcessPerfMonitorAsync, which
 * uses ChangeMonitorProcess to build a PerformanceStat on a worker thread and then start the
 * timer. Switching to another process follows the same order: Stop, rebuild, then Start. Start
 * reopens the Process and, if monitoredProcessUIThreadID matches one of its threads, creates a
 * ThreadCpuUsageCounter for it. UI responsiveness is measured by timing a custom message sent to
 * hwndDetectDelay.
 */
using System;
using System.Diagnostics;
using PInvoke;
using System.Threading.Tasks;
using System.Timers;

namespace SolneZo
{
    public class ProcessPerformanceMonitor
    {
        /// <summary>
        /// Read in Start; set it before Start runs, or no UI thread counter is created and UI
        /// thread CPU reads 0.
        /// </summary>
        public Int32 monitoredProcessUIThreadID { get; set; }
        private PerformanceStat perfState { get; set; } = null;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so statUpdate handlers run
        /// off the caller's thread and can overlap if a sample takes longer than the interval.
        /// </summary>
        private System.Timers.Timer perfDataUpdateTimer { get; } = new System.Timers.Timer();
        public event StatUpdateEventHandler statUpdate;
        private Process Process { get; set; }
        private ThreadCpuUsageCounter uiThreadCpuCounter { get; set; }
        /// <summary>
        /// Window that receives winMessageUIDelay and is checked by IsHungAppWindow; zero by
        /// default.
        /// </summary>
        public IntPtr hwndDetectDelay { get; set; } = IntPtr.Zero;

        /// <summary>
        /// Message in the WM_USER range, sent only to time how long the target window takes to
        /// process it.
        /// </summary>
        public const User32.WindowMessage winMessageUIDelay = User32.WindowMessage.WM_USER + 100;
        /// <summary>
        /// When true, GetPerformanceData skips the message round trip: uiDelay is 0 and status is
        /// Normal.
        /// </summary>
        public bool _bReportAPM { get; set; }

        private static async Task<PerformanceStat> RebuildPerformanceState(string monitorProcessName, int pid)
        {
            // Building PerformanceStat runs on a thread-pool thread, so the awaiting caller is not
            // blocked by it.
            return await Task.Run(() =>
            {
                return new PerformanceStat(monitorProcessName, pid);
            });
        }

        private ProcessPerformanceMonitor()
        {
            init();
        }

        public bool IsRunning()
        {
            return perfDataUpdateTimer.Enabled;
        }

        public static async Task<ProcessPerformanceMonitor> CreateProcessPerfMonitorAsync(string processName, Int32 pid)
        {
            ProcessPerformanceMonitor monitor = new ProcessPerformanceMonitor();
            await monitor.ChangeMonitorProcess(processName, pid);
            return monitor;
        }

        public async Task ChangeMonitorProcess(string monitorProcessName, Int32 pid)
        {
            // Stop first so the timer does not sample while perfState is being replaced; Start
            // then reads the new pid.
            Stop();
            perfState = await RebuildPerformanceState(monitorProcessName, pid);
            Start();
        }

        private void init()
        {
            // A null sample, meaning perfState is not yet set, raises nothing.
            perfDataUpdateTimer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                ProcessStatUpdateArgs ps = GetPerformanceData();
                if (ps == null) return;
                statUpdate?.Invoke(this, ps);
            };

            // Milliseconds, so one sample per second.
            perfDataUpdateTimer.Interval = 1000;
        }

        /// <summary>
        /// Check if monitored process's ui thread is hung
        /// </summary>
        /// <returns></returns>
        private bool IsHungWindow()
        {
            return User32.IsHungAppWindow(hwndDetectDelay);
        }

        private UInt32 GetUIDelay()
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Blocks until the window handles the message or the 1000 ms timeout passes, so the
            // elapsed time approximates UI delay capped near one second; the call's result is
            // discarded.
            User32.SendMessageTimeout(hwndDetectDelay, winMessageUIDelay, IntPtr.Zero, IntPtr.Zero, User32.SendMessageTimeoutFlags.SMTO_NORMAL, 1000, out _);
            sw.Stop();
            return (uint)sw.ElapsedMilliseconds;
        }

        /// <summary>
        /// Get monitored process's ui thread cpu usage in percent format.
        /// </summary>
        /// <returns></returns>
		private double GetUIThreadCpuUsage()
        {
            // 0 when Start found no thread with monitoredProcessUIThreadID.
            if (uiThreadCpuCounter == null) return 0;
            return uiThreadCpuCounter.GetCpuUsage();
        }

        private ProcessStatusType GetProcessStatus(uint delay)
        {
            // Hung takes priority over delay; otherwise 200 ms or more is Caton, e.g. 250 gives
            // Caton and 150 gives Normal.
            if (IsHungWindow())
                return ProcessStatusType.Hung;
            if (delay >= 200)
                return ProcessStatusType.Caton;
            return ProcessStatusType.Normal;
        }

        /// <summary>
        /// Start monitor.
        /// </summary>
        /// <returns></returns>
        public void Start()
        {
            try
            {
                // The timer starts before the process lookup, so sampling continues even if the
                // lines below throw and the exception is swallowed.
                perfDataUpdateTimer.Start();
                // Dispose the Process from any earlier Start before replacing it.
                Process?.Dispose();
                // GetPid reads perfState, so perfState must be set before Start.
                Process = Process.GetProcessById(GetPid());
                foreach (ProcessThread pt in Process.Threads)
                {
                    if (pt.Id == monitoredProcessUIThreadID)
                    {
                        uiThreadCpuCounter = new ThreadCpuUsageCounter(pt);
                        // The counter takes its CPU-time baseline now, so its first reading covers
                        // the time since this Start.
                        break;
                    }
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Stop monitor.
        /// </summary>
        /// <returns></returns>
        public void Stop()
        {
            perfDataUpdateTimer.Stop();
        }

        /// <summary>
        /// Get monitored process's pid.
        /// </summary>
        /// <returns></returns>
        public Int32 GetPid()
        {
            return perfState.pid;
        }
        /// <summary>
        /// Get monitored process's performance data.
        /// </summary>
        /// <returns></returns>
        public ProcessStatUpdateArgs GetPerformanceData()
        {
            if (perfState == null)
                return null;

            // Measured once and reused for both uiDelay and processStatus.
            uint delay = _bReportAPM?0:GetUIDelay();

            return new ProcessStatUpdateArgs()
            {
                timeStamp = PerformanceQuery.GetUnixTimeStamp(),
                processCpuUsage = perfState.GetCpuUsage(),
                memoryUsage = perfState.GetMemUsage(),
                gdiCount = perfState.GetGdiObjectCount(),
                handleCount = perfState.GetHandleCount(),
                uiThreadCpuUsage = GetUIThreadCpuUsage(),
                pid = perfState.pid,
                threadCount = perfState.GetThreadCount(),
                uiDelay = delay,
                processStatus = _bReportAPM?ProcessStatusType.Normal:GetProcessStatus(delay)
            };
        }
    }

}
