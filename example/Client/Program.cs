// 示例客户端：像客户端程序那样启动服务、连接命名管道并监控一个进程
// 用法: dotnet run --project example/Client -- <pid> <进程名> <ReportUploadUrl>
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SolneZo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Transport.Client;

int pid = int.Parse(args[0]);
string processName = args[1];
string uploadUrl = args[2];

// 启动服务进程（与本程序一同构建的 SolneZo.dll）
var service = Process.Start("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "SolneZo.dll") });
Console.WriteLine($"service started, pid={service.Id}");

TTransport transport = null;
for (int i = 0; transport == null; i++)
{
    try
    {
        transport = new TBufferedTransport(new TNamedPipeTransport($"SolneZo.{service.Id}", new TConfiguration(), 1000));
        await transport.OpenAsync();
    }
    catch (Exception) when (i < 30)
    {
        transport = null;
        await Task.Delay(500);
    }
}
var client = new PerformanceMonitor.Client(new TBinaryProtocol(transport));

await client.StartMonitor(new MonitoredProcessInfo
{
    Pid = pid,
    ProcessName = processName,
    ProductName = "demo",
    ProductVersion = "1.0.0.1",
    ProductBuild = "1",
    ReportUploadUrl = uploadUrl,
    DefaultMonitorConfig = new DefaultMonitorConfig { HeavyCpuUsage = 50, HeavyMemusage = 500, HeavyGdiCount = 5000, HeavyHandleCount = 5000 },
    AbnormalPerformanceStat = new AbnormalStatConfig(),
});
await client.AddAdditionalData("UserId", "10001");
await client.AddAdditionalDataPro("UserName", "demo-user", "demo");
await client.PostLogPro("{\"data\":{\"Key\":\"Func_Open\",\"Timecost\":120}}", 0, "demo");
await client.PostActionPro("open main window", 0, "demo");
Thread.Sleep(5000);
await client.StopMonitorPro("demo");
transport.Close();

service.WaitForExit(30000);
Console.WriteLine($"service exited: {service.HasExited}");
