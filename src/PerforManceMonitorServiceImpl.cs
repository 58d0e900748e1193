using SolneZo.Service;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Thrift;
using Thrift.Protocol;
using Thrift.Server;
using Thrift.Transport;

namespace SolneZo.src
{
    public class PerforManceMonitorServiceImpl : PerformanceMonitor.IAsync, TServerEventHandler
    {
        public enum ProcessStatus
        {
            Free,
            Running,
        };
        public SolneZo.Service.PerformanceService PerfService;
        private System.Timers.Timer IdleExit { get; } = new System.Timers.Timer();

        public ProcessStatus Status;
        public PerforManceMonitorServiceImpl()
        {
            Status = ProcessStatus.Free;
            IdleExit.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                if (Status == ProcessStatus.Free)
                {
                    PerfService.StopMonitor(false);
                    Environment.Exit(0);
                }
            };
            IdleExit.Interval = 30 * 1000;
            IdleExit.Start();

        }
        public Task AddAdditionalData(string keyName, string value, CancellationToken cancellationToken = default)
        {
            PerfService.AddAdditionalData(keyName, value);
            return Task.CompletedTask;
        }

        public Task AddAttachMent(string filePath, bool forceUpload, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task<object> CreateContextAsync(TProtocol input, TProtocol output, CancellationToken cancellationToken)
        {
            Status = ProcessStatus.Running;
            Console.WriteLine("CreateContextAsync");
            return Task.Run<object>(() => PerfService.nCreateCount);
        }

        public Task DeleteContextAsync(object serverContext, TProtocol input, TProtocol output, CancellationToken cancellationToken)
        {
            Console.WriteLine("DeleteContextAsync");
            if (PerfService.DicTypes.ContainsKey((int)serverContext))
            {
                var type = PerfService.DicTypes[(int)serverContext];
                if(!type._normalExit)
                {
                    PerfService.StopMonitorPro(type._productName, false);
                }
            }
            if (PerfService.IsMonitorNull())
            {
                Process.GetCurrentProcess().Kill();
            }
          
            Console.WriteLine("DeleteContextAsync");
            return Task.CompletedTask;
        }

        public Task NotifyEvent(string eventName, int timeStamp, CancellationToken cancellationToken = default)
        {
            PerfService.NotifyEvent(eventName, timeStamp);
            return Task.CompletedTask;
        }

        public Task PostAction(string actionRecord, int timeStamp, CancellationToken cancellationToken = default)
        {
            PerfService.PostAction(actionRecord, timeStamp);
            return Task.CompletedTask;
        }

        public Task PostLog(string logRecord, int timeStamp, CancellationToken cancellationToken = default)
        {
            PerfService.PostLog(logRecord, timeStamp);
            return Task.CompletedTask;
        }

        public Task PreServeAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public Task ProcessContextAsync(object serverContext, TTransport transport, CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        public Task ShowMonitor(bool show, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task StartMonitor(MonitoredProcessInfo processInfo, CancellationToken cancellationToken = default)
        {
            return PerfService.StartMonitorAsync(processInfo);
        }

        public Task StopMonitor(CancellationToken cancellationToken = default)
        {
            PerfService.StopMonitor(true);
            return Task.CompletedTask;
        }

        public Task UpdateStatus(string statusKey, string value, string context, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

     
        #region PerforManceMonitorPro接口实现
        public Task AddAdditionalDataPro(string keyName, string value, string productName, CancellationToken cancellationToken = default)
        {
            PerfService.AddAdditionalDataPro(keyName, value, productName);
            return Task.CompletedTask;
        }

        public Task AddAttachMentPro(string filePath, bool forceUpload, string productName, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }

        public Task NotifyEventPro(string eventName, int timeStamp, string productName, CancellationToken cancellationToken = default)
        {
            PerfService.NotifyEventPro(eventName, timeStamp, productName);
            return Task.CompletedTask;
        }

        public Task PostActionPro(string actionRecord, int timeStamp, string productName, CancellationToken cancellationToken = default)
        {
            PerfService.PostActionPro(actionRecord, timeStamp, productName);
            return Task.CompletedTask;
        }

        public Task PostLogPro(string logRecord, int timeStamp, string productName, CancellationToken cancellationToken = default)
        {
            PerfService.PostLogPro(logRecord, timeStamp, productName);
            return Task.CompletedTask;
        }

        public Task StopMonitorPro(string productName, CancellationToken cancellationToken = default)
        {
            foreach(var it in PerfService.DicTypes.Values)
            {
                if(productName == it._productName)
                {
                    it._normalExit = true;
                }
            }
            PerfService.StopMonitorPro(productName, true);
            return Task.CompletedTask;
        }

        public Task UpdateStatusPro(string statusKey, string value, string context, string productName, CancellationToken cancellationToken = default)
        {
            return Task.CompletedTask;
        }
        #endregion
        #region 新UI方式接口
        public Task APMStartMonitor(APMMonitoredProcessInfo processInfo, CancellationToken cancellationToken = default)
        {
            return PerfService.APMStartMonitorAsync(processInfo);
        }

        public Task ApmInit(string userInfo, CancellationToken cancellationToken = default)
        {
            PerfService.ApmInit(userInfo);
            return Task.CompletedTask;
        }

        public Task ApmPostLog(string appId, string modulename, string logType, string bussiness, string subname, string errCode, string data, string extData, CancellationToken cancellationToken = default)
        {
            PerfService.ApmPostLog(appId, modulename, logType, bussiness, subname, errCode, data, extData);
            return Task.CompletedTask;
        }

        public Task ApmPostTcpRequestCount(string appId, string modulename, string data,CancellationToken cancellationToken = default)
        {
            PerfService.ApmPostTcpRequestCount(appId, modulename, data);
            return Task.CompletedTask;
        }

        public Task SetHttpProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword, CancellationToken cancellationToken = default)
        {
            PerfService.SetHttpProxy(iProxyType, strProxyIp, iProxyPort, strUserName, strPassword);
            return Task.CompletedTask;
        }





        #endregion
    }
}
