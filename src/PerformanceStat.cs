using System;
using System.Linq;
using System.Diagnostics;
using System.Security.Cryptography;

namespace SolneZo
{
    // ProcessStatUpdateArgs
    public class ProcessStatUpdateArgs
    {
        /// <summary>
        /// Get or set collect a timestamp.
        /// </summary>
        public long timeStamp { get; set; }
        /// <summary>
        /// Get or set monitored process's memory usage in bytes.
        /// </summary>
		public uint memoryUsage { get; set; }
        /// <summary>
        /// Get or set a number indicate monitored process's cpu usage from 0 to 100.
        /// </summary>
		public double processCpuUsage { get; set; }
        /// <summary>
        /// Get or set a number indicate monitored process's ui thread cpu usage from 0 to 100.
        /// </summary>
		public double uiThreadCpuUsage { get; set; }
        /// <summary>
        /// Get or set a number indicate monitored process's gdi object count.
        /// </summary>
		public uint gdiCount { get; set; }
        /// <summary>
        /// Get or set a number indicate monitored process's handle count.
        /// </summary>
		public uint handleCount { get; set; }//handle count
        /// <summary>
        /// Get or set a number indicate monitored process's thread count.
        /// </summary>
		public int threadCount { get; set; }//thread count
        /// <summary>
        /// Get or set a pid indicate monitored process's process indentifier.
        /// </summary>
		public int pid { get; set; }//监控进程的pid
        /// <summary>
        /// Get or set enum ProcessStatusType to indicate monitored process's status.
        /// </summary>
		public ProcessStatusType processStatus { get; set; }

        public uint uiDelay { get; set; }
    }

    public class PerformanceStat
    {
        public string instanceName { get; set; }
        private PerformanceQuery cpuQuery { get; set; }
        private PerformanceQuery memQuery { get; set; }
        private PerformanceQuery handleQuery { get; set; }
        private PerformanceQuery ioQuery { get; set; }

        /// <summary>
        /// Get or set the process identifier.
        /// </summary>
        public Int32 pid { get; set; }
    
        /// <summary>
        /// Create a instance of class PerformanceStat.
        /// </summary>
        /// <param name="monitorProcessName"></param>
        /// <param name="pid"></param>
		public PerformanceStat(string monitorProcessName, Int32 pid)
        {
            this.pid = pid;
            instanceName = PerformanceCounterApi.GetPerformanceInstanceName(monitorProcessName, pid);

            cpuQuery = PerformanceCounterApi.CreateProcessCpuQuery(instanceName);
            memQuery = PerformanceCounterApi.CreateProcessPrivateBytesQuery(instanceName);
            handleQuery = PerformanceCounterApi.CreateProcessHandleCountQuery(instanceName);
            ioQuery = PerformanceCounterApi.CreateProcessIOQuery(instanceName);
        }

        public void UpdatePid() {
            pid = PerformanceCounterApi.GetProcessIdByInstanceName(instanceName);
        }

        /// <summary>
        /// Get process's cpu usage in percent format.
        /// </summary>
        /// <returns></returns>
        public double GetCpuUsage()
        {
            try
            {               
                return cpuQuery.GetNextFloatValue();
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get process's memory usage in bytes.
        /// </summary>
        /// <returns></returns>
        public uint GetMemUsage()
        {
            try
            {
                return memQuery.GetNextUint32Value();
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get process's thread count.
        /// </summary>
        /// <returns></returns>
        public int GetThreadCount()
        {
            try
            {
                using Process process = Process.GetProcessById(pid);
                return process.Threads.Count;
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get process's handle count.
        /// </summary>
        /// <returns></returns>
        public uint GetHandleCount()
        {
            try
            {
                return handleQuery.GetNextUint32Value();
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get process's io.
        /// </summary>
        /// <returns></returns>
        public uint GetIO()
        {
            try
            {
                return ioQuery.GetNextUint32Value();
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Get process's gdi count
        /// </summary>
        /// <returns></returns>
        public uint GetGdiObjectCount()
        {
            try
            {
                return PerformanceCounterApi.GetGuiResouce(pid, 0);
            }
            catch (System.Exception e)
            {
                return 0;
            }
        }
    }
}
