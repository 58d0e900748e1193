using elnevik.src.Comm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolneZo.src
{
    public class PerformanceDataCollector
    {
        private long lastDumpProcessCpuThredholdMeetTick { get; set; }
        private long lastDumpUIThreadCpuThredholdMeetTick { get; set; }
        private int maxAutoDumpCount { get; set; }
        private int autoDumpCount { get; set; }
        private int lastAutoDumpTick { get; set; }
        private string monitorSession { get; set; }
        private PerformanceMonitorData performanceMonitorData { get; set; }
        public PerformanceDataCollector()
        {
            autoDumpCount = 0;
            maxAutoDumpCount = 5;
            lastAutoDumpTick = 0;
        }
        public void CreateMonitorData(MonitoredProcessInfo processInfo)
        {

            //重度判定，对应探针上报的异常事件处理
            performanceMonitorData = new PerformanceMonitorData
            {
                pid = processInfo.Pid,
                processName = processInfo.ProcessName,
                heavyCpuUsage = processInfo.DefaultMonitorConfig.HeavyCpuUsage,
                heavyMemUsage = processInfo.DefaultMonitorConfig.HeavyMemusage,
                heavyGdiCount = processInfo.DefaultMonitorConfig.HeavyGdiCount,
                heavyHandleCount = processInfo.DefaultMonitorConfig.HeavyHandleCount,
                AutoDumpHeavyProcessCpuThrehold = processInfo.AbnormalPerformanceStat.MaxProcessCpuUsage,
                AutoDumpHeavyProcessCpuDuration = processInfo.AbnormalPerformanceStat.MaxProcessCpuUsageAutoDumpDuration,
                AutoDumpHeavyUIThreadCpuThrehold = processInfo.AbnormalPerformanceStat.MaxUIThreadCpuUsage,
                AutoDumpHeavyUIThreadCpuDuration = processInfo.AbnormalPerformanceStat.MaxUIThreadCpuUsageAutoDumpDuration
            };

        }

        public void CreateAPMMonitorData(APMMonitoredProcessInfo processInfo)
        {
            performanceMonitorData = new PerformanceMonitorData
            {
                pid = processInfo.Pid,
                processName = processInfo.ProcessName,

            };

        }

        public void JudgeMonitorData(ProcessStatUpdateArgs perfData, ReportData reportData, string path)
        {
            switch (perfData.processStatus)
            {
                case ProcessStatusType.Hung:
                    reportData.hungCount++;
                    break;
                case ProcessStatusType.Caton:
                    reportData.catonCount++;
                    break;
            }

            if (perfData.processCpuUsage > performanceMonitorData.heavyCpuUsage)
            {
                reportData.heavyCpuCount++;
            }
            if (perfData.memoryUsage > performanceMonitorData.heavyMemUsage * 1024L * 1024)
            {
                reportData.isHeavyMemory = 1;
                reportData.Memory = perfData.memoryUsage / 1024 / 1024;
            }
            if (perfData.gdiCount > performanceMonitorData.heavyGdiCount)
            {
                reportData.isHeavyGDI = 1;
                reportData.GDI = perfData.gdiCount;
            }
            if (perfData.handleCount > performanceMonitorData.heavyHandleCount)
            {
                reportData.isHeavyHandle = 1;
                reportData.Handle = perfData.handleCount;
            }

            HandleUIHangAutoDump(perfData, reportData, path);
        }

        private void HandleUIHangAutoDump(ProcessStatUpdateArgs arg, ReportData reportData, string path)
        {
            if (arg.processStatus == ProcessStatusType.Hung)
            {
                MakeAutoDump(PerformanceIssueType.UIHungIssue, reportData, path);
            }
        }

        public static IEnumerable<string> GetFiles(string path,
                                   string searchPatterns,
                                   SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            var dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
            {
                return null;
            }

            return dirInfo.EnumerateFiles(searchPatterns, searchOption)
                          .OrderBy(file => file.CreationTime)
                          .Select(file => file.FullName)
                          .Distinct();
        }

        public bool MakeAutoDump(PerformanceIssueType issueType, ReportData reportData, string path)
        {
            if (autoDumpCount >= maxAutoDumpCount || (Environment.TickCount - lastAutoDumpTick) < 5 *1000)
            {
                LogHelper.Info(string.Format("MakeAutoDump ignored..., issueType={0}", issueType));
                return false;
            }

            lastAutoDumpTick = Environment.TickCount;

            string dt = DateTime.Now.ToString("yyyy_MMdd_HHmmss");
            var dumpFile = string.Format("{0}_{1}_mini.dmp", dt, issueType);
            string dumpPath = path + @"/hung/" + dumpFile;

            Global.EnsureDirectoryExist(dumpPath);

            try
            {
                Dump.GeneateDump(performanceMonitorData.pid, Dump.DumpType.Minimal, dumpPath);

                autoDumpCount++;
            }
            catch (Exception e)
            {
                LogHelper.Error("MakeAutoDump failed: " + e.Message + "," + e.ToString());
            }

            return true;
        }
    }
}
