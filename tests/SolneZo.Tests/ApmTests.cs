using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SolneZo.Tests
{
    // APM mode, driven through the built service against the stand-in APM server.
    public class ApmTests
    {
        private static string UserInfo(string appId, string userId, string productVersion = "2.0.1")
            => JsonConvert.SerializeObject(new { appID = appId, userId, userName = "name-" + userId, productVersion });

        private static List<JObject> ErrorLogs(StandInServer server, int count, Func<JObject, bool> where = null)
            => server.WaitFor("/apm/v1/error_log", count).Select(server.Json).Where(where ?? (l => true)).ToList();

        // The metrics of every perf_metric post, by name.
        private static ILookup<string, JToken> Metrics(StandInServer server, int posts = 1)
            => server.WaitFor("/apm/v1/perf_metric", posts).SelectMany(r => server.Json(r)["metrics"]).ToLookup(m => (string)m["name"]);

        [Fact]
        public void APMStartMonitor_fetches_the_switch_and_posts_the_process_histograms()
        {
            using var server = new StandInServer(upinterval: "0");
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            var info = busy.Info("apmdemo", null);
            service.Client.APMStartMonitor(new APMMonitoredProcessInfo
            {
                Pid = info.Pid, ProcessName = info.ProcessName, ProductName = "apmdemo", ProductVersion = "3.1", ProductBuild = "31",
            }).Wait();

            Assert.Single(server.WaitFor("/apm/v1/get_switch_config"));
            Assert.Single(server.WaitFor("/apm/v1/get_threshold_config"));
            var baseInfo = server.Json(server.WaitFor("/apm/v1/base_info")[0]);
            Assert.Equal("apmdemo", (string)baseInfo["client"]["app_id"]);
            var metrics = Metrics(server, 2);
            foreach (var name in new[] { "apm_client_cpu_use_rate", "apm_client_mem_use_amount", "apm_client_gdi_use_amount", "apm_client_thread_use_amount", "apm_client_handle_use_amount" })
            {
                Assert.Contains(metrics[name], m => (int)m["count"] > 0 && m["histogram"]["counts"].Sum(c => (int)c) == (int)m["count"]);
            }
            // The first CPU reading is 0: wait for a post that counts a sample above the first bucket (2 %).
            Assert.NotEmpty(server.WaitFor("/apm/v1/perf_metric", where: r => server.Json(r)["metrics"]
                .Any(m => (string)m["name"] == "apm_client_cpu_use_rate" && m["histogram"]["counts"].Skip(1).Any(c => (int)c > 0))));
            service.Client.StopMonitorPro("apmdemo").Wait();
            Assert.True(service.LeaveAndWaitForExit());
            Assert.DoesNotContain(server.Requests(), r => (string)r["method"] == "POST" && ((string)r["content_type"]).StartsWith("multipart"));
        }

        [Fact]
        public void APMStartMonitor_again_for_a_product_replaces_its_monitor_and_keeps_its_buckets()
        {
            using var server = new StandInServer(upinterval: "0");
            using var busy = new BusyProcess();
            using var service = new SolneZoService(server);

            for (int i = 0; i < 2; i++)
            {
                service.Client.APMStartMonitor(new APMMonitoredProcessInfo { Pid = busy.Process.Id, ProcessName = busy.Process.ProcessName, ProductName = "apmdemo" }).Wait();
            }
            Assert.All(Metrics(server, 2)["apm_client_cpu_use_rate"], m => Assert.Equal(9, m["histogram"]["bucket"].Count()));
            service.Client.StopMonitorPro("apmdemo").Wait();
            Thread.Sleep(1500);

            // Every sample posts (upinterval 0): once stopped, no monitor samples any more.
            int posts = server.Requests().Count(r => (string)r["path"] == "/apm/v1/perf_metric");
            Thread.Sleep(2500);
            Assert.Equal(posts, server.Requests().Count(r => (string)r["path"] == "/apm/v1/perf_metric"));
        }

        [Fact]
        public void ApmInit_registers_the_app_of_a_complete_user_info_only()
        {
            using var server = new StandInServer();
            using var service = new SolneZoService(server);

            service.Client.ApmInit(UserInfo("app1", "u1")).Wait();
            service.Client.ApmInit("{\"appID\":\"app2\",\"userId\":\"u2\",\"userName\":\"n2\"}").Wait();
            service.Client.ApmInit("not json").Wait();
            service.Client.ApmPostLog("app2", "pc-other", "custom", "b", "s", "0", "{}", "").Wait();
            service.Client.ApmPostLog("app1", "pc-other", "custom", "b", "s", "0", "{}", "").Wait();

            var log = ErrorLogs(server, 1).Single();
            Thread.Sleep(500);
            Assert.Single(server.Requests(), r => (string)r["path"] == "/apm/v1/error_log");
            Assert.Equal("app1", (string)log["app_id"]);
            Assert.Equal("u1", (string)log["user"]["userId"]);
            Assert.Equal("name-u1", (string)log["user"]["userName"]);
        }

        [Fact]
        public void ApmPostLog_counts_times_and_reports_slow_requests_and_other_errors()
        {
            using var server = new StandInServer();
            using var service = new SolneZoService(server);
            var client = service.Client;

            client.ApmInit(UserInfo("app1", "u1")).Wait();
            client.ApmPostLog("app1", "pc-login", "apm_login_ok", "login", "main", "0", "{\"Start\":1000,\"End\":2200}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_count", "web", "page", "0", "{\"url\":\"https://web.example/page/123?id=9\"}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_count", "web", "page", "0", "{\"url\":\"https://web.example/page/456\"}", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_count", "http", "api", "0", "{\"url\":\"https://api.example/v2/items/42\"}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_web_ok", "web", "page", "0",
                "{\"url\":\"https://web.example/page/7\",\"nativeCreateTime\":1000,\"loadPageTime\":2500,\"domReadyTime\":3500}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_web_ok", "web", "page", "0",
                "{\"url\":\"https://web.example/page/8\",\"nativeCreateTime\":100,\"loadPageTime\":2000,\"domReadyTime\":3000}", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_http_ok", "http", "api", "0", "{\"url\":\"https://api.example/v2/items/42\",\"timeCost\":3200}", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_http_ok", "http", "api", "0", "{\"url\":\"https://api.example/v2/items/43\",\"timeCost\":3000}", "").Wait();
            client.ApmPostLog("app1", "pc-crash", "crash", "core", "render", "E42", "plain text", "{\"k\":1}").Wait();

            var logs = ErrorLogs(server, 5);
            Assert.Equal(new[] { "apm_http_slow_request", "apm_login_ok", "apm_web_slow_request", "apm_web_white_screen", "crash" },
                logs.Select(l => (string)l["log_type"]).OrderBy(t => t));
            var webSlow = JObject.Parse((string)logs.Single(l => (string)l["log_type"] == "apm_web_slow_request")["data"]);
            Assert.Equal((3500, "https://web.example/page/*", "web.example"), ((int)webSlow["timeCost"], (string)webSlow["extractUrl"], (string)webSlow["domain"]));
            Assert.Equal(4500, (int)JObject.Parse((string)logs.Single(l => (string)l["log_type"] == "apm_web_white_screen")["data"])["whiteScreen"]);
            var crash = logs.Single(l => (string)l["log_type"] == "crash");
            Assert.Equal(("pc-crash", "E42", "plain text", "{\"k\":1}", "u1"), ((string)crash["module"], (string)crash["err_code"], (string)crash["data"], (string)crash["ext_data"], (string)crash["user"]["userId"]));

            client.StopMonitorPro("app1").Wait();
            var metrics = Metrics(server);
            Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0, 0, 0 }, metrics["apm_client_login_time"].Single()["histogram"]["counts"].Select(c => (int)c));
            Assert.Equal(2, (int)metrics["apm_client_web_request_count"].Single()["count"]);
            var webUrl = metrics["apm_client_web_request_url_count"].Single();
            Assert.Equal(("https://web.example/page/*", 2), ((string)webUrl["label"]["url"], (int)webUrl["count"]));
            Assert.Equal("https://api.example/v*/items/*", (string)metrics["apm_client_http_request_url_count"].Single()["label"]["url"]);
            Assert.Equal(1, (int)metrics["apm_client_http_request_count"].Single()["count"]);
            Assert.Equal(2, metrics["apm_client_web_request_time"].Single()["histogram"]["counts"].Sum(c => (int)c));
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0 }, metrics["apm_client_http_request_time"].Single()["histogram"]["counts"].Select(c => (int)c));
        }

        [Fact]
        public void ApmPostLog_ignores_data_that_is_not_json_or_lacks_its_fields()
        {
            using var server = new StandInServer();
            using var service = new SolneZoService(server);
            var client = service.Client;

            client.ApmInit(UserInfo("app1", "u1")).Wait();
            client.ApmPostLog("app1", "pc-login", "apm_login_ok", "b", "s", "0", "not json", "").Wait();
            client.ApmPostLog("app1", "pc-login", "apm_login_ok", "b", "s", "0", "{\"Start\":5000,\"End\":1000}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_count", "b", "s", "0", "not json", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_count", "b", "s", "0", "{\"href\":\"https://web.example/\"}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_web_ok", "b", "s", "0", "{\"url\":\"https://web.example/a\",\"loadPageTime\":9000}", "").Wait();
            client.ApmPostLog("app1", "pc-web", "apm_web_resource_fail", "b", "s", "0", "{\"url\":\"https://web.example/a.js\"}", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_count", "b", "s", "0", "[1,2]", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_http_ok", "b", "s", "0", "{\"url\":\"https://api.example/a\"}", "").Wait();
            client.ApmPostLog("app1", "pc-http", "apm_http_fail", "b", "s", "0", "{\"code\":500}", "").Wait();
            client.ApmPostLog("app9", "pc-other", "custom", "b", "s", "0", "{}", "").Wait();
            client.ApmPostLog("app1", "pc-other", "sentinel", "b", "s", "0", "{}", "").Wait();

            Assert.Equal("sentinel", (string)ErrorLogs(server, 1).Single()["log_type"]);
            client.StopMonitorPro("app1").Wait();
            Assert.True(service.LeaveAndWaitForExit());
            Assert.Single(server.Requests(), r => (string)r["path"] == "/apm/v1/error_log");
            Assert.DoesNotContain(server.Requests(), r => (string)r["path"] == "/apm/v1/perf_metric");
        }

        [Fact]
        public void Tyb_product_version_is_split_into_labels_and_a_bad_one_registers_no_user()
        {
            using var server = new StandInServer();
            using var service = new SolneZoService(server);
            var client = service.Client;

            client.ApmInit(UserInfo("thshq-client-tyb", "bad", "1.2.3")).Wait();
            client.ApmPostLog("thshq-client-tyb", "pc-other", "first", "b", "s", "0", "{}", "").Wait();
            var first = ErrorLogs(server, 1).Single();
            Assert.Equal(JTokenType.Null, first["user"].Type);

            client.ApmInit(UserInfo("thshq-client-tyb", "good", "8.70.1.25")).Wait();
            client.ApmPostLog("thshq-client-tyb", "pc-other", "second", "b", "s", "0", "{\"a\":1}", "").Wait();
            client.ApmPostLog("thshq-client-tyb", "pc-web", "apm_count", "b", "s", "0", "{\"url\":\"https://web.example/x\"}", "").Wait();
            var second = ErrorLogs(server, 2, l => (string)l["log_type"] == "second").Single();
            Assert.Equal("good", (string)second["user"]["userId"]);
            Assert.Equal("25", (string)JObject.Parse((string)second["data"])["ProductVersion4"]);

            client.StopMonitorPro("hexin").Wait();
            var label = Metrics(server)["apm_client_web_request_count"].Single()["label"];
            Assert.Equal(("8", "70", "1", "25"), ((string)label["ProductVersion1"], (string)label["ProductVersion2"], (string)label["ProductVersion3"], (string)label["ProductVersion4"]));
        }

        [Fact]
        public void SetHttpProxy_sends_APM_traffic_through_an_http_or_socks5_proxy_and_straight_again()
        {
            using var server = new StandInServer();
            int socksPort = StandInServer.FreePort();
            using var socks = StandInServer.Start("microsocks", "-i", "127.0.0.1", "-p", socksPort.ToString(), "-b", "127.0.0.2");
            using var service = new SolneZoService(server);
            var client = service.Client;
            Thread.Sleep(300);

            client.ApmInit(UserInfo("app1", "u1")).Wait();
            client.SetHttpProxy(1, "127.0.0.1", server.Port, "", "").Wait();
            client.ApmPostLog("app1", "pc-other", "via-http-proxy", "b", "s", "0", "{}", "").Wait();
            var viaHttp = server.WaitFor("/apm/v1/error_log", 1);
            client.SetHttpProxy(3, "127.0.0.1", socksPort, "", "").Wait();
            client.ApmPostLog("app1", "pc-other", "via-socks5", "b", "s", "0", "{}", "").Wait();
            var viaSocks = server.WaitFor("/apm/v1/error_log", 2);
            client.SetHttpProxy(0, "", 0, "", "").Wait();
            client.ApmPostLog("app1", "pc-other", "straight", "b", "s", "0", "{}", "").Wait();
            var all = server.WaitFor("/apm/v1/error_log", 3);
            socks.Kill();

            var route = all.ToDictionary(r => (string)server.Json(r)["log_type"], r => ((bool)r["proxy"], (string)r["client"]));
            Assert.Equal((true, "127.0.0.1"), route["via-http-proxy"]);
            Assert.Equal((false, "127.0.0.2"), route["via-socks5"]);
            Assert.Equal((false, "127.0.0.1"), route["straight"]);
        }
    }
}
