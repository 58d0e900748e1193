using System;
using System.Linq;
using System.Reflection;
using SolneZo.src;
using Xunit;

namespace SolneZo.Tests
{
    public class MonitoringRuleTests
    {
        private static PerformanceDataCollector Collector(int heavyMemMb = 100)
        {
            var collector = new PerformanceDataCollector();
            collector.CreateMonitorData(new MonitoredProcessInfo
            {
                Pid = Environment.ProcessId,
                ProcessName = "dotnet",
                DefaultMonitorConfig = new DefaultMonitorConfig { HeavyCpuUsage = 50, HeavyMemusage = heavyMemMb, HeavyGdiCount = 300, HeavyHandleCount = 400 },
                AbnormalPerformanceStat = new AbnormalStatConfig(),
            });
            return collector;
        }

        private static ProcessStatUpdateArgs Sample(double cpu = 0, uint memMb = 0, uint gdi = 0, uint handles = 0, ProcessStatusType status = ProcessStatusType.Normal)
            => new ProcessStatUpdateArgs { processCpuUsage = cpu, memoryUsage = memMb * 1024 * 1024, gdiCount = gdi, handleCount = handles, processStatus = status };

        [Fact]
        public void JudgeMonitorData_counts_only_what_passes_each_threshold()
        {
            var collector = Collector();
            var report = new ReportData();
            string dir = AppContext.BaseDirectory + "judge/";

            collector.JudgeMonitorData(Sample(cpu: 50, memMb: 100, gdi: 300, handles: 400), report, dir);
            Assert.Equal((0, 0, 0, 0), (report.heavyCpuCount, report.isHeavyMemory, report.isHeavyGDI, report.isHeavyHandle));

            collector.JudgeMonitorData(Sample(cpu: 51, memMb: 101, gdi: 301, handles: 401), report, dir);
            collector.JudgeMonitorData(Sample(cpu: 80), report, dir);
            Assert.Equal(2, report.heavyCpuCount);
            Assert.Equal((1, 101u), (report.isHeavyMemory, report.Memory));
            Assert.Equal((1, 301u), (report.isHeavyGDI, report.GDI));
            Assert.Equal((1, 401u), (report.isHeavyHandle, report.Handle));

            var large = Collector(heavyMemMb: 2048);
            var largeReport = new ReportData();
            large.JudgeMonitorData(Sample(memMb: 2048), largeReport, dir);
            Assert.Equal(0, largeReport.isHeavyMemory);
            large.JudgeMonitorData(Sample(memMb: 2049), largeReport, dir);
            Assert.Equal((1, 2049u), (largeReport.isHeavyMemory, largeReport.Memory));
        }

        [Fact]
        public void JudgeMonitorData_counts_hung_and_caton_and_dumps_on_hang()
        {
            var collector = Collector();
            var report = new ReportData();
            string dir = AppContext.BaseDirectory + "hang-" + Guid.NewGuid() + "/";

            collector.JudgeMonitorData(Sample(status: ProcessStatusType.Caton), report, dir);
            collector.JudgeMonitorData(Sample(status: ProcessStatusType.Hung), report, dir);
            collector.JudgeMonitorData(Sample(status: ProcessStatusType.Hung), report, dir);

            Assert.Equal((2, 1), (report.hungCount, report.catonCount));
            Assert.True(System.IO.Directory.Exists(dir + "/hung"));
            Assert.Equal(1, AutoDumpCount(collector));
        }

        [Fact]
        public void MakeAutoDump_keeps_5_seconds_apart_and_stops_after_5()
        {
            var collector = Collector();
            var report = new ReportData();
            string dir = AppContext.BaseDirectory + "dump/";

            Assert.True(collector.MakeAutoDump(PerformanceIssueType.UIHungIssue, report, dir));
            Assert.False(collector.MakeAutoDump(PerformanceIssueType.UIHungIssue, report, dir));
            for (int i = 0; i < 4; i++)
            {
                FiveSecondsPass(collector);
                Assert.True(collector.MakeAutoDump(PerformanceIssueType.UIHungIssue, report, dir));
            }
            FiveSecondsPass(collector);
            Assert.False(collector.MakeAutoDump(PerformanceIssueType.UIHungIssue, report, dir));
            Assert.Equal(5, AutoDumpCount(collector));
        }

        [Fact]
        public void GenerateFuncLog_leaves_logs_that_are_not_json_and_counts_the_Func_ones()
        {
            var issue = new IssueReport();
            issue.PostLog("{\"data\":{\"Key\":\"Func_A\",\"Timecost\":100}}", 1);
            issue.PostLog("not json at all", 2);
            issue.PostLog("{\"other\":1}", 3);
            issue.PostLog("{\"data\":{\"Key\":\"Func_B\",\"Timecost\":300}}", 4);
            issue.PostLog("{\"data\":{\"Key\":\"Page\",\"Timecost\":900}}", 5);
            issue.PostLog("[1, 2", 6);

            issue.GenerateFuncLog();

            var stats = issue.reportData.funcLogStastics;
            Assert.Equal(2, stats.Count);
            Assert.Equal(200, stats.Avg);
            Assert.Equal(("Func_B", 300, 1), (stats.Max.Key, stats.Max.Value, stats.Max.Count));
            Assert.Equal(new long[] { 2, 3, 5, 6 }, issue.reportData.logData2.Select(l => l.time));
        }

        private static PropertyInfo Private(string name) => typeof(PerformanceDataCollector).GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance);

        private static int AutoDumpCount(PerformanceDataCollector collector) => (int)Private("autoDumpCount").GetValue(collector);

        private static void FiveSecondsPass(PerformanceDataCollector collector)
            => Private("lastAutoDumpTick").SetValue(collector, (int)Private("lastAutoDumpTick").GetValue(collector) - 5000);
    }
}
