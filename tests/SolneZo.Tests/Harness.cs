using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SolneZo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Transport.Client;
using Xunit;

// 服务进程各自独立，但共用日志目录：测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolneZo.Tests
{
    // The stand-in server of stubs/server, started on a free port with its own folders.
    public sealed class StandInServer : IDisposable
    {
        public static readonly string RepoDir = FindRepoDir();
        private readonly Process _process;
        public int Port { get; } = FreePort();
        public string SaveDir { get; }

        public StandInServer(string upinterval = "10")
        {
            string dir = Directory.CreateTempSubdirectory("solnezo").FullName;
            SaveDir = Path.Combine(dir, "saved");
            File.WriteAllText(Path.Combine(dir, "switch_config.json"),
                "{\"status_code\":0,\"data\":{\"Switch\":1,\"gather_switch\":1,\"up_switch\":1}}");
            File.WriteAllText(Path.Combine(dir, "threshold_config.json"),
                "{\"status_code\":0,\"data\":{\"configs\":[{\"module\":\"base\",\"config\":\"{\\\"upinterval\\\":\\\"" + upinterval + "\\\"}\"}]}}");
            _process = Start("python3", Path.Combine(RepoDir, "stubs/server/apm_server.py"), Port.ToString(), SaveDir, dir);
            _process.StandardOutput.ReadLine();
        }

        public string Url => $"http://127.0.0.1:{Port}/";

        public List<JObject> Requests()
        {
            string log = Path.Combine(SaveDir, "requests.log");
            if (!File.Exists(log)) return new List<JObject>();
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(JObject.Parse).ToList();
        }

        public byte[] Body(JObject request) => File.ReadAllBytes(Path.Combine(SaveDir, (string)request["file"]));

        public JObject Json(JObject request) => JObject.Parse(Encoding.UTF8.GetString(Body(request)));

        // The requests to a path that ends so, waiting until there are at least count of them.
        public List<JObject> WaitFor(string pathEnd, int count = 1, Func<JObject, bool> where = null, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                var found = Requests().Where(r => ((string)r["path"]).EndsWith(pathEnd) && (where == null || where(r))).ToList();
                if (found.Count >= count || DateTime.Now > until) return found;
                Thread.Sleep(200);
            }
        }

        // report.dat out of the zip that a report upload carries.
        public JObject Report(JObject upload)
        {
            byte[] body = Body(upload);
            string boundary = "--" + ((string)upload["content_type"]).Split("boundary=")[1].Trim('"');
            int start = IndexOf(body, Encoding.ASCII.GetBytes("PK\x03\x04"), 0);
            int end = IndexOf(body, Encoding.ASCII.GetBytes("\r\n" + boundary), start);
            using var zip = new ZipArchive(new MemoryStream(body, start, end - start));
            using var reader = new StreamReader(zip.GetEntry("report.dat").Open());
            return JObject.Parse(reader.ReadToEnd());
        }

        public void Dispose()
        {
            _process.Kill(true);
            _process.WaitForExit();
        }

        private static int IndexOf(byte[] data, byte[] part, int from)
        {
            for (int i = from; i <= data.Length - part.Length; i++)
            {
                if (data.AsSpan(i, part.Length).SequenceEqual(part)) return i;
            }
            return -1;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process Start(string file, params string[] args)
        {
            var info = new ProcessStartInfo(file) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var arg in args) info.ArgumentList.Add(arg);
            return Process.Start(info);
        }

        private static string FindRepoDir()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "stubs/server/apm_server.py"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    // The built service, started as a client application starts it, with a client connected to its pipe.
    public sealed class SolneZoService : IDisposable
    {
        public Process Process { get; }
        public PerformanceMonitor.Client Client { get; }
        private readonly TTransport _transport;

        public SolneZoService(StandInServer server, string timeZone = null)
        {
            var info = new ProcessStartInfo("dotnet") { UseShellExecute = false, RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SolneZo.dll"));
            if (timeZone != null) info.Environment["TZ"] = timeZone;
            info.Environment["SOLNEZO_APM_URL"] = server.Url + "apm/v1/";
            info.Environment["SOLNEZO_WANIP_URL"] = server.Url + "static/customercare/yourip.asp";
            Process = Process.Start(info);
            Process.BeginOutputReadLine();
            for (int i = 0; ; i++)
            {
                try
                {
                    _transport = new TBufferedTransport(new TNamedPipeTransport($"SolneZo.{Process.Id}", new TConfiguration(), 1000));
                    _transport.OpenAsync().Wait();
                    break;
                }
                catch (Exception) when (i < 40)
                {
                    Thread.Sleep(250);
                }
            }
            Client = new PerformanceMonitor.Client(new TBinaryProtocol(_transport));
        }

        // The client leaves: the service ends by itself once no monitor is left.
        public bool LeaveAndWaitForExit()
        {
            _transport.Close();
            return Process.WaitForExit(30000);
        }

        public void Dispose()
        {
            _transport.Close();
            if (!Process.HasExited) Process.Kill();
            Process.WaitForExit();
        }
    }

    // A process to monitor: busy on one core, holding memoryMb of private memory. It takes a name of its own,
    // busy<pid>: counters are read by instance name, and python3#n moves to another process when a python3 exits.
    public sealed class BusyProcess : IDisposable
    {
        public Process Process { get; }

        public BusyProcess(int memoryMb = 0)
        {
            Process = StandInServer.Start("python3", "-c",
                $"import os\nopen('/proc/self/comm', 'w').write(f'busy{{os.getpid()}}')\n"
                + $"b = bytearray({memoryMb} * 1024 * 1024)\nfor i in range(0, len(b), 4096): b[i] = 1\nprint('ready', flush=True)\nwhile True: pass");
            Process.StandardOutput.ReadLine();
        }

        public MonitoredProcessInfo Info(string productName, string uploadUrl, int heavyCpu = 50, int heavyMemMb = 1000) => new MonitoredProcessInfo
        {
            Pid = Process.Id,
            ProcessName = Process.ProcessName,
            Full_exe_path = "/usr/bin/python3",
            ProductName = productName,
            ProductVersion = "1.2.3.4",
            ProductBuild = "1234",
            ReportUploadUrl = uploadUrl,
            DefaultMonitorConfig = new DefaultMonitorConfig { HeavyCpuUsage = heavyCpu, HeavyMemusage = heavyMemMb, HeavyGdiCount = 10000, HeavyHandleCount = 10000 },
            AbnormalPerformanceStat = new AbnormalStatConfig(),
        };

        public void Dispose()
        {
            Process.Kill();
            Process.WaitForExit();
        }
    }
}
