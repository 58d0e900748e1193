/*
 * Computes one thread's CPU use as a percentage of wall-clock time between calls, from the change
 * in its TotalProcessorTime over a stopwatch interval. Each successful GetCpuUsage call resets
 * both baselines.
 */
using System;
using System.Diagnostics;

namespace SolneZo
{
    class ThreadCpuUsageCounter
    {
        private ProcessThread thread { get; set; }
        private TimeSpan lastTotalProcesorTime { get; set; }
        Stopwatch stopwatch = new Stopwatch();

        //ProcessThread uiProcessThread, whether it belongs to the monitored process
        public ThreadCpuUsageCounter(ProcessThread thread)
        {
            this.thread = thread;
            stopwatch.Start();
            lastTotalProcesorTime = thread.TotalProcessorTime;
        }

        public double GetCpuUsage()
        {
            try
            {
                long ellapsedTicks = stopwatch.Elapsed.Ticks;
                // Guards the division; a zero interval returns 0 and leaves the baseline
                // unchanged.
                if (ellapsedTicks > 0)
                {
                    TimeSpan totalProcesorTime = thread.TotalProcessorTime;
                    // Example: 50 ms of CPU time over a 1000 ms interval gives 50 * 100 / 1000 =
                    // 5.0.
                    double cpuUsage = (totalProcesorTime - lastTotalProcesorTime).Ticks * 100.0 / ellapsedTicks;
                    lastTotalProcesorTime = totalProcesorTime;
                    stopwatch.Restart();
                    return cpuUsage;
                }
            }
            catch (Exception)
            {
            }
            // Also reached when reading the thread throws; the baseline is then left unchanged.
            return 0;
        }

    }
}
