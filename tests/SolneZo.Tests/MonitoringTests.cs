using System;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SolneZo.Tests
{
    // Classic monitoring, driven through the built service as a client drives it.
    public class MonitoringTests
    {
        private static JObject UploadedReport(StandInServer server, string productName)
        {
            var upload = server.WaitFor("/report/upload", where: r => (string)server.Report(r)["productName"] == productName, seconds: 40);
            Assert.Single(upload);
            return server.Report(upload[0]);
        }

        [Fact]
        public void StartMonitor_then_StopMonitorPro_uploads_the_samples_and_judgements()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess(memoryMb: 64);
            // A zone in daylight saving time now, whose offset differs from its 1970 one.
            string summerZone = new[] { "Australia/Sydney", "Europe/Berlin" }.First(z => TimeZoneInfo.FindSystemTimeZoneById(z).IsDaylightSavingTime(DateTime.UtcNow));
            using var service = new SolneZoService(server, summerZone);

            var info = busy.Info("demo", server.Url + "report/upload", heavyCpu: 2, heavyMemMb: 32);
            info.MainUIThreadId = busy.Process.Id;
            long started = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            service.Client.StartMonitor(info).Wait();
            Thread.Sleep(4000);
            service.Client.StopMonitorPro("demo").Wait();

            var report = UploadedReport(server, "demo");
            Assert.Equal(busy.Process.ProcessName, (string)report["processName"]);
            Assert.Equal("1.2.3.4", (string)report["productVersion"]);
            Assert.Equal("1234", (string)report["productBuild"]);
            Assert.Equal("127.0.0.1", (string)report["additionalData"]["LanIp"]);
            Assert.Equal("127.0.0.1", (string)report["additionalData"]["WanIp"]);
            Assert.NotNull(report["additionalData"]["WinVersion"]);
            Assert.Equal(0, (int)report["isAbnormalExit"]);
            var samples = (JArray)report["performanceDatas"];
            Assert.InRange(samples.Count, 3, 6);
            Assert.All(samples, s => Assert.InRange((long)s["timeStamp"], started, started + 10000));
            // The busy main thread's share is measured, fractions included.
            Assert.Contains(samples, s => (double)s["uiThreadCpuUsage"] > 2 && (double)s["uiThreadCpuUsage"] % 1 != 0);
            Assert.Contains(samples, s => (double)s["processCpuUsage"] > 2);
            Assert.All(samples, s => Assert.True((uint)s["memUsage"] > 64u * 1024 * 1024));
            Assert.All(samples, s => Assert.True((int)s["handleCount"] >= 3 && (int)s["threadCount"] >= 1));
            Assert.Equal(samples.Count(s => (double)s["processCpuUsage"] > 2), (int)report["heavyCpuCount"]);
            Assert.Equal(1, (int)report["isHeavyMemory"]);
            Assert.InRange((int)report["Memory"], 64, 100);
            Assert.True(service.LeaveAndWaitForExit());
        }

        [Fact]
        public void StartMonitor_again_for_a_product_replaces_its_monitor()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            for (int i = 0; i < 3; i++)
            {
                service.Client.StartMonitor(busy.Info("demo", server.Url + "report/upload")).Wait();
            }
            Thread.Sleep(3000);
            service.Client.StopMonitorPro("demo").Wait();

            // One monitor samples once a second: those it replaced take no samples.
            Assert.InRange(((JArray)UploadedReport(server, "demo")["performanceDatas"]).Count, 2, 4);
        }

        [Fact]
        public void Client_leaving_without_a_stop_uploads_an_abnormal_exit()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            service.Client.StartMonitor(busy.Info("demo", server.Url + "report/upload")).Wait();
            Thread.Sleep(1500);

            Assert.True(service.LeaveAndWaitForExit());
            Assert.Equal(1, (int)UploadedReport(server, "demo")["isAbnormalExit"]);
        }

        [Fact]
        public void StopMonitor_reports_every_product()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            service.Client.StartMonitor(busy.Info("first", server.Url + "report/upload")).Wait();
            service.Client.StartMonitor(busy.Info("second", server.Url + "report/upload")).Wait();
            Thread.Sleep(1500);
            service.Client.StopMonitor().Wait();

            Assert.Equal(0, (int)UploadedReport(server, "first")["isAbnormalExit"]);
            Assert.Equal(0, (int)UploadedReport(server, "second")["isAbnormalExit"]);
        }

        [Fact]
        public void Additional_data_stands_in_the_report_and_names_its_user()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            service.Client.AddAdditionalData("UserId", "10000").Wait();
            service.Client.StartMonitor(busy.Info("demo", server.Url + "report/upload")).Wait();
            service.Client.AddAdditionalData("UserId", "10001").Wait();
            service.Client.AddAdditionalDataPro("UserName", "alice", "demo").Wait();
            service.Client.AddAdditionalDataPro("Channel", "beta", "other").Wait();
            service.Client.StopMonitorPro("demo").Wait();

            var report = UploadedReport(server, "demo");
            Assert.Equal("10001", (string)report["userID"]);
            Assert.Equal("alice", (string)report["userName"]);
            Assert.Equal("10001", (string)report["additionalData"]["UserId"]);
            Assert.Null(report["additionalData"]["Channel"]);
        }

        [Fact]
        public void Logs_and_actions_stand_in_the_report_and_Func_logs_give_statistics()
        {
            using var server = new StandInServer();
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            service.Client.StartMonitor(busy.Info("demo", server.Url + "report/upload")).Wait();
            service.Client.PostLog("plain log line", 1).Wait();
            service.Client.PostLog("{\"data\":{\"Key\":\"Func_Open\",\"Timecost\":100}}", 2).Wait();
            service.Client.PostLogPro("{\"data\":{\"Key\":\"Func_Save\",\"Timecost\":400}}", 3, "demo").Wait();
            service.Client.PostLogPro("{\"data\":{\"Key\":\"Func_Load\",\"Timecost\":250}}", 4, "demo").Wait();
            service.Client.PostAction("click open", 5).Wait();
            service.Client.PostActionPro("click save", 6, "demo").Wait();
            service.Client.StopMonitorPro("demo").Wait();

            var report = UploadedReport(server, "demo");
            Assert.Equal(new[] { "plain log line" }, report["logData2"].Select(l => (string)l["message"]));
            Assert.Equal(new[] { "click open", "click save" }, report["actionData2"].Select(l => (string)l["message"]));
            var stats = report["funcLogStastics"];
            Assert.Equal(3, (int)stats["Count"]);
            Assert.Equal(250.0, (double)stats["Avg"]);
            Assert.Equal("Func_Save", (string)stats["Max"]["Key"]);
            Assert.Equal(400, (int)stats["Max"]["Value"]);
            Assert.Equal("Func_Load", (string)stats["Mid"]["Key"]);
        }
    }
}
