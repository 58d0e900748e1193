/*
 * Serves a Thrift interface over a named pipe, with a handler object that holds a reference back
 * to this service, and keeps per-product monitoring state. A start call first stops any earlier
 * monitor for the same product. It then fills or reuses that product's IssueReport and attaches a
 * new ProcessPerformanceMonitor, whose statUpdate events go to that report. Logs, actions and
 * extra data are routed either to every report or to one product's report. APM logs go to
 * APMDealPostLog handlers that ApmInit registers by appID. Stopping one product or all of them
 * clears the matching entries; once no monitor remains, it creates the token source that the next
 * start cancels.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Server;
using Thrift.Transport.Server;
using Thrift.Processor;
using System.Linq;
using System.Threading.Tasks;
using SolneZo.src;
using elnevik.src.APM;
using SolneZo;
using elnevik;
using System.Threading;
using elnevik.src.Comm;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using ScreenHelper;
using PInvoke;
using System.Diagnostics;


namespace SolneZo.Service
{
	/// <summary>
	/// Constructing an instance registers the native APM callbacks at once; the monitor and report
	/// dictionaries below are keyed by product name.
	/// </summary>
	public class PerformanceService
	{
		/// <summary>
		/// Keeping the callback delegates in static fields keeps them reachable, so the garbage
		/// collector does not collect them while native code may still invoke them.
		/// </summary>
		private static APMDllImport.LogFuncCallbackDelegate logFunc = null;
		private static APMDllImport.PostErrorLogFunc postErrorLogFunc = null;
		private static APMDllImport.PostPerformanceFunc postPerformanceFunc = null;
		/// <summary>
		/// Default Thrift configuration used by the named-pipe server transport.
		/// </summary>
		private static readonly TConfiguration Configuration = new TConfiguration();

		/// <summary>
		/// Created when everything stops or the last product stops, and cancelled by the next
		/// start; it stays null until the first such stop, so an earlier start cancels nothing.
		/// </summary>
		private static CancellationTokenSource DelayExitCanCellToken { get; set; }
		/// <summary>
		/// Becomes true just before the server begins serving, and false after a stop leaves no
		/// monitors.
		/// </summary>
		public bool IsRunning { get; set; } = false;
		/// <summary>
		/// Post-incremented key for DicTypes: the first start records key 0, the next key 1, and so
		/// on.
		/// </summary>
		public int nCreateCount { get; set; }
		/// <summary>
		/// One live process monitor per product; a new start for the same product stops the old
		/// monitor and overwrites its entry.
		/// </summary>
		public ConcurrentDictionary<string,ProcessPerformanceMonitor> DicMonitors { get; set; }=new ConcurrentDictionary<string, ProcessPerformanceMonitor>();
		/// <summary>
		/// One IssueReport per product, created by whichever init step runs first for that product
		/// and reused until the product is stopped.
		/// </summary>
		public ConcurrentDictionary<string,IssueReport> DicIssueReports { get; set; }=new ConcurrentDictionary<string, IssueReport>();
        /// <summary>
        /// Machine-wide extra data, copied into an IssueReport whenever that report's data is
        /// initialised; assigning an existing key overwrites its value.
        /// </summary>
        public Dictionary<string, string> additionalDataEx { get; } = new Dictionary<string, string>();
        /// <summary>
        /// APM log handlers keyed by the appID string that ApmInit reads from its JSON.
        /// </summary>
        public ConcurrentDictionary<string, APMDealPostLog> _DicApmDeal { get; set; } = new ConcurrentDictionary<string, APMDealPostLog>();
		/// <summary>
		/// Each start adds one entry here, created with _normalExit false.
		/// </summary>
		public Dictionary<int,ClientExitType> DicTypes { get; set; }=new Dictionary<int, ClientExitType>();

        public PerformanceService()
        {
            InitAPMSDK();
        }

        /// <summary>
        /// Any exception while creating the delegates or calling APMInit is logged and swallowed,
        /// so the service still constructs without the SDK.
        /// </summary>
        private void InitAPMSDK()
        {
            try
            {
                logFunc = new APMDllImport.LogFuncCallbackDelegate(APMReport.LogFuncCallback);
                postErrorLogFunc = new APMDllImport.PostErrorLogFunc(APMReport.OnPostErrorLogNotify);
                postPerformanceFunc = new APMDllImport.PostPerformanceFunc(APMReport.OnPostErrorLogNotify);
                APMDllImport.APMInit(postErrorLogFunc, postPerformanceFunc, logFunc);
            }
            catch (Exception e)
            {
                LogHelper.Error("调用APMInit失败 " + e.Message);
            }
        }

        public void InitBugReport(int pid) {


        }
		/// <summary>
		/// Returns only once ServeAsync finishes; exceptions are logged at Info and not rethrown,
		/// so callers see normal completion either way.
		/// </summary>
		public async Task InitPerfmanceServiceAsync()
        {
            // load monitor
            PerforManceMonitorServiceImpl monitorserviceimpl = new PerforManceMonitorServiceImpl() { PerfService = this };

            try
            {
                // The using declaration keeps the factory alive until the try block ends, which
                // covers the whole serving period.
                using var loggerFactory = new LoggerFactory(); 
                var logger = loggerFactory.CreateLogger("Test");

                var processor = new PerformanceMonitor.AsyncProcessor(monitorserviceimpl, null);

                // The pipe name embeds this process id, so pid 4321 gives SolneZo.4321, and a
                // client has to know the host's pid to connect.
                int id = System.Diagnostics.Process.GetCurrentProcess().Id;
                
                TServerTransport serverTransport = new TNamedPipeServerTransport(
                   String.Format("SolneZo.{0}", id),
                    Configuration,
                   NamedPipeServerFlags.OnlyLocalClients,
                   1
               );

                // Buffered transport and binary protocol are used for both input and output, so a
                // client must use the same pair.
                TTransportFactory transportFactory = new TBufferedTransport.Factory();
                TProtocolFactory protocolFactory = new TBinaryProtocol.Factory();

                var server = new TThreadPoolAsyncServer(
                    new TSingletonProcessorFactory(processor),
                    serverTransport,
                    transportFactory,
                    transportFactory,
                    protocolFactory,
                    protocolFactory,
                   default,
                   logger);

                // The same handler object also receives the server's events.
                server.SetEventHandler(monitorserviceimpl);
                LogHelper.Info("pipe thrift server start..." + server.GetType().Name);
                // Set before the await, because ServeAsync does not return while the server is
                // serving.
                IsRunning = true;
                // With CancellationToken.None, nothing in this method can cancel the serving loop.
                await server.ServeAsync(CancellationToken.None);
                LogHelper.Info("pipe thrift server exit...");

            }
            catch (Exception exception)
            {
                LogHelper.Info("thrift server exception:" + exception.Message + ", " + exception.ToString());
            }
        }

        /// <summary>
        /// Creates the product's report if it is missing, then sets its upload URL. new Uri throws
        /// on a null or malformed URL, and that exception reaches the caller before the collector
        /// and assembly manager are initialised.
        /// </summary>
        public void InitPerformanceCollect(MonitoredProcessInfo processInfo)
        {
            if (!DicIssueReports.ContainsKey(processInfo.ProductName))
            {
                DicIssueReports[processInfo.ProductName] = new IssueReport(false);
            }
            DicIssueReports[processInfo.ProductName].reportUploadUrl = new Uri(processInfo.ReportUploadUrl);
            DicIssueReports[processInfo.ProductName].performanceCollector.CreateMonitorData(processInfo);
            DicIssueReports[processInfo.ProductName]._assemblesMgr.Init();
        }
        /// <summary>
        /// APM counterpart: it sets no upload URL, and a report created here is constructed with
        /// true. A report that already exists keeps the flag it was first created with.
        /// </summary>
        public void InitAPMPerformanceCollect(APMMonitoredProcessInfo processInfo)
        {
            if (!DicIssueReports.ContainsKey(processInfo.ProductName))
            {
                DicIssueReports[processInfo.ProductName] = new IssueReport(true);
            }
            DicIssueReports[processInfo.ProductName].performanceCollector.CreateAPMMonitorData(processInfo);
            DicIssueReports[processInfo.ProductName]._assemblesMgr.Init();
        }

        /// <summary>
        /// Follows the same sequence as StartMonitorAsync, but uses the APM report-data and collect
        /// steps and sets _bReportAPM on the new monitor before starting it.
        /// </summary>
        public async Task APMStartMonitorAsync(APMMonitoredProcessInfo processInfo)
        {
            LogHelper.Info($"APMStartMonitor process={processInfo.Pid}:{processInfo.ProcessName},ver={processInfo.ProductVersion},processName={processInfo.Full_exe_path}");

            // The token is cancelled but not cleared, so every later start cancels the same source
            // again until a stop replaces it.
            if(DelayExitCanCellToken != null)
            {
                LogHelper.Info("StartMonitor triggerd, delay exit is cancelled");
                DelayExitCanCellToken.Cancel();
            }

            var type = new ClientExitType()
            {
                _productName = processInfo.ProductName,
                _normalExit = false
            };
            // Recorded before any step that can fail, so the exit entry exists even if creating
            // the monitor throws.
            DicTypes[nCreateCount++] = type;


            if (DicMonitors.ContainsKey(processInfo.ProductName))
            {
                
                // The old monitor is stopped but stays in DicMonitors until the new monitor
                // overwrites its entry below.
                var lastMonitor = DicMonitors[processInfo.ProductName];
                LogHelper.Info("StartMonitor triggerd, stop last monitor");
                lastMonitor.Stop();
            }

            // Both steps create the report if it is missing; the first copies product details and
            // additionalDataEx into it, and the second builds the collector's monitor data.
            InitAPMPerformanceReportData(processInfo);
            InitAPMPerformanceCollect(processInfo);

            // The monitor's fields are set and the report's PerfUIDataUpdate is subscribed before
            // Start is called.
            var processperfmonitor = await ProcessPerformanceMonitor.CreateProcessPerfMonitorAsync(processInfo.ProcessName, processInfo.Pid);

            DicMonitors[processInfo.ProductName] = processperfmonitor;
            processperfmonitor.monitoredProcessUIThreadID = processInfo.MainUIThreadId;
            processperfmonitor.hwndDetectDelay = processInfo.HCheckUIDelayWnd;
            processperfmonitor.statUpdate += DicIssueReports[processInfo.ProductName].PerfUIDataUpdate;
            processperfmonitor._bReportAPM = true;
            processperfmonitor.Start();
        }
		public async Task StartMonitorAsync(MonitoredProcessInfo processInfo)
        {

            LogHelper.Info($"StartMonitor process={processInfo.Pid}:{processInfo.ProcessName},ver={processInfo.ProductVersion},processName={processInfo.Full_exe_path}");

            if(DelayExitCanCellToken != null)
            {
                LogHelper.Info("StartMonitor triggerd, delay exit is cancelled");
                DelayExitCanCellToken.Cancel();
            }

            var type = new ClientExitType()
            {
                _productName = processInfo.ProductName,
                _normalExit = false
            };
            DicTypes[nCreateCount++] = type;


            if (DicMonitors.ContainsKey(processInfo.ProductName))
            {
                
                var lastMonitor = DicMonitors[processInfo.ProductName];
                LogHelper.Info("StartMonitor triggerd, stop last monitor");
                lastMonitor.Stop();
            }

            // Unlike the APM path, InitPerformanceCollect parses the upload URL. A bad URL throws
            // here, after the old monitor was stopped, so no new monitor is stored.
            InitPerformanceReportData(processInfo);
            InitPerformanceCollect(processInfo);

            var processperfmonitor = await ProcessPerformanceMonitor.CreateProcessPerfMonitorAsync(processInfo.ProcessName,processInfo.Pid);

            DicMonitors[processInfo.ProductName] = processperfmonitor;
            processperfmonitor.monitoredProcessUIThreadID = processInfo.MainUIThreadId;
            processperfmonitor.hwndDetectDelay = processInfo.HCheckUIDelayWnd;
            processperfmonitor.statUpdate += DicIssueReports[processInfo.ProductName].PerfUIDataUpdate;
            processperfmonitor.Start();
        }

		/// <summary>
		/// Logs the current count on every call; returns true when no product is being monitored.
		/// </summary>
		internal bool IsMonitorNull()
        {
            LogHelper.Info($"performance monitornull {DicMonitors.Count()}");

			return DicMonitors.Count() == 0;
		}

        /// <summary>
        /// Stops every monitor and then every report, passing normalExit to each report. It then
        /// blocks on each APM handler's StopAndUpload in turn, so the call lasts as long as all the
        /// uploads.
        /// </summary>
        internal void StopMonitor(bool normalExit=true)
        {
            foreach (var pair in DicMonitors)
            {
                pair.Value.Stop();
            }
            DicMonitors.Clear();
            foreach (var pair in DicIssueReports)
            {
                pair.Value.Stop(normalExit);
            }
            DicIssueReports.Clear();

            foreach (var pair in _DicApmDeal)
            {
                pair.Value.StopAndUpload().Wait();
            }
            _DicApmDeal.Clear();

            // Replaces any earlier source without cancelling it; the next start cancels this new
            // one.
            DelayExitCanCellToken = new CancellationTokenSource();
            IsRunning = false;
        }
        /// <summary>
        /// Creates the non-APM report if it is missing and fills product name, process name, build
        /// and version. It then copies every stored additionalDataEx pair, such as ScreenCount and
        /// LanIp from startup, into the report.
        /// </summary>
        private void InitPerformanceReportData(MonitoredProcessInfo processInfo)
        {
            if (!DicIssueReports.ContainsKey(processInfo.ProductName))
            {
                DicIssueReports[processInfo.ProductName] = new IssueReport(false);
            }
            DicIssueReports[processInfo.ProductName].reportData.productName = processInfo.ProductName;
            DicIssueReports[processInfo.ProductName].reportData.processName = processInfo.ProcessName;
            DicIssueReports[processInfo.ProductName].reportData.productBuild = processInfo.ProductBuild;
            DicIssueReports[processInfo.ProductName].reportData.productVersion = processInfo.ProductVersion;
            DicIssueReports[processInfo.ProductName]._assemblesMgr.SetProductInfo(processInfo.ProcessName, processInfo.ProductVersion, processInfo.ProductName);
            foreach (var pair in additionalDataEx)
            {
                DicIssueReports[processInfo.ProductName].AddAdditionalData(pair.Key, pair.Value);
            }

        }
        /// <summary>
        /// Same steps as InitPerformanceReportData, except that a missing report is created with
        /// true.
        /// </summary>
        private void InitAPMPerformanceReportData(APMMonitoredProcessInfo processInfo)
        {
            if (!DicIssueReports.ContainsKey(processInfo.ProductName))
            {
                DicIssueReports[processInfo.ProductName] = new IssueReport(true);
            }
            DicIssueReports[processInfo.ProductName].reportData.productName = processInfo.ProductName;
            DicIssueReports[processInfo.ProductName].reportData.processName = processInfo.ProcessName;
            DicIssueReports[processInfo.ProductName].reportData.productBuild = processInfo.ProductBuild;
            DicIssueReports[processInfo.ProductName].reportData.productVersion = processInfo.ProductVersion;
            DicIssueReports[processInfo.ProductName]._assemblesMgr.SetProductInfo(processInfo.ProcessName, processInfo.ProductVersion, processInfo.ProductName);
            foreach (var pair in additionalDataEx)
            {
                DicIssueReports[processInfo.ProductName].AddAdditionalData(pair.Key, pair.Value);
            }

        }
        /// <summary>
        /// Stores the pair for future reports and also adds it to every current report.
        /// </summary>
        public void AddAdditionalData(string keyName, string value)
        {

            Console.WriteLine("AddAdditionalData key: " + keyName + ", value: " + value);

            AddAdditionalDataEx(keyName, value);
            foreach (var pair in DicIssueReports)
            {
                pair.Value.AddAdditionalData(keyName, value);
            }
        }


        public void AddAdditionalDataEx(string keyName, string value)
        {
            Console.WriteLine("AddAdditionalDataEx key: " + keyName + ", value: " + value);
            // Indexer assignment overwrites an existing key instead of throwing.
            additionalDataEx[keyName] = value;
        }

        public void NotifyEvent(string eventName, int timeStamp)
        {

        }
        /// <summary>
        /// Every report receives the same current UTC time in Unix milliseconds, read once before
        /// the loop, instead of timeStamp.
        /// </summary>
        public void PostLog(string logRecord, int timeStamp)
        {
            long currentTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (var pair in DicIssueReports)
            {
                pair.Value.PostLog(logRecord, currentTimeStamp);
            }
        }

        /// <summary>
        /// Forwards the caller's timeStamp unchanged to every report.
        /// </summary>
        public void PostAction(string actionRecord, int timeStamp)
        {
            foreach (var pair in DicIssueReports)
            {
                pair.Value.PostAction(actionRecord, timeStamp);
            }
        }
        /// <summary>
        /// Stops and removes only this product's monitor, report and APM handlers; stopping a
        /// product that is not present changes nothing except the final count check.
        /// </summary>
        internal void StopMonitorPro(string productName, bool normalExit=true)
        {
            LogHelper.Info("performance stop " + productName);


            if (DicMonitors.ContainsKey(productName))
            {
                DicMonitors[productName].Stop();
                if (DicMonitors.TryRemove(productName, out _))
                {
                    Console.WriteLine("DicMonitors remove the success key: " + productName);
                }
                else
                {
                    Console.WriteLine("DicMonitors remove the failure key: " + productName);
                }
            }
            if (DicIssueReports.ContainsKey(productName))
            {
                DicIssueReports[productName].Stop(normalExit);
                if (DicIssueReports.TryRemove(productName, out _))
                {
                    Console.WriteLine("DicIssueReports remove the success key: " + productName);
                }
                else
                {
                    Console.WriteLine("DicIssueReports remove the failure key: " + productName);
                }
            }

            // Removing from a ConcurrentDictionary while enumerating it does not throw. Each
            // matching handler's upload is waited on synchronously before its entry is removed.
            foreach (var pair in _DicApmDeal)
            {
                if (pair.Value.IsThis(productName))
                {
                    pair.Value.StopAndUpload().Wait();
                    // The pair overload removes the entry only if the key still maps to this same
                    // handler.
                    _DicApmDeal.TryRemove(pair);
                }
            }

            

            // Only when the last monitored product is gone does the service mark itself not
            // running and create the delay-exit token.
            if (DicMonitors.Count() == 0)
            {

                DelayExitCanCellToken = new CancellationTokenSource();
                IsRunning = false;
   
            }
        }
        /// <summary>
        /// Does nothing when the product has no report. For one specific product name with key
        /// UserId, the value is also given to the assembly manager as UserID.
        /// </summary>
        public void AddAdditionalDataPro(string keyName, string value, string productName)
        {
            if (DicIssueReports.ContainsKey(productName))
            {
                DicIssueReports[productName].AddAdditionalData(keyName, value);
				if(productName == "garvitia" && keyName == "UserId")
				{
                    //获取用户数据
                    DicIssueReports[productName]._assemblesMgr.UserID = value;
                    
                }
            }
        }
        /// <summary>
        /// Ignored when the product has no report.
        /// </summary>
        public void NotifyEventPro(string eventName, int timeStamp, string productName)
        {
            if (DicIssueReports.ContainsKey(productName))
            {
                DicIssueReports[productName].NotifyEvent(eventName, timeStamp);
            }
        }
        /// <summary>
        /// Like PostLog, but only for one product; the report gets the current UTC milliseconds.
        /// </summary>
        public void PostLogPro(string logRecord, int timeStamp, string productName)
        {
            long currentTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (DicIssueReports.ContainsKey(productName))
            {
                DicIssueReports[productName].PostLog(logRecord, currentTimeStamp);
            }
        }

        /// <summary>
        /// Prints the current time, but passes the caller's timeStamp to the report.
        /// </summary>
        public void PostActionPro(string actionRecord, int timeStamp, string productName)
        {
            long currentTimeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

            Console.WriteLine($"PostAction log: {actionRecord}, time: {currentTimeStamp}");
            
            if (DicIssueReports.ContainsKey(productName))
            {
                DicIssueReports[productName].PostAction(actionRecord, timeStamp);
            }
        }
        /// <summary>
        /// Expects a JSON object that has appID, userId, userName and productVersion keys, with
        /// appID a non-empty string, for example {"appID":"a1",...}. A new appID gets a new
        /// APMDealPostLog. A repeated appID updates the existing handler through SetClientInfo.
        /// Null or empty input returns silently.
        /// </summary>
        public void ApmInit(string userInfo)
        {
            if (string.IsNullOrEmpty(userInfo)) return;
            try
            {
                LogHelper.Info($"apmInit jsonstr={userInfo}");
                // If the JSON is the literal null, the result is null and ContainsKey throws; the
                // catch below logs it.
                Dictionary<string, object> userDesc = JsonConvert.DeserializeObject<Dictionary<string, object>>(userInfo);
                if (!userDesc.ContainsKey("appID") ||
                    !userDesc.ContainsKey("userId") ||
                    !userDesc.ContainsKey("userName") ||
                    !userDesc.ContainsKey("productVersion"))
                {
                    LogHelper.Error($"user info field error");
                    return;
                }
                // If appID is not a JSON string, this cast throws; the catch logs the exception.
                string strAppKey = (string)userDesc["appID"];
                if (string.IsNullOrEmpty(strAppKey))
                {
                    LogHelper.Error($"user info appID error");
                    return;
                }

                if (_DicApmDeal.ContainsKey(strAppKey))
                {
                    _DicApmDeal[strAppKey].SetClientInfo(userDesc);
                }
                else
                {
                    APMDealPostLog apmDealPost = new APMDealPostLog();
                    apmDealPost.SetClientInfo(userDesc);
                    // If another call added the same appID in the meantime, TryAdd leaves that
                    // entry and returns false.
                    _DicApmDeal.TryAdd(strAppKey, apmDealPost);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error($"set user info error {e.Message}");
                return;
            }
        }
        /// <summary>
        /// Dropped without logging unless ApmInit has already registered appId.
        /// </summary>
        public void ApmPostLog(string appId, string modulename, string logType, string bussiness, string subname, string errCode, string data, string extData)
        {
            if (_DicApmDeal.ContainsKey(appId))
            {
                _DicApmDeal[appId].ApmPostLog(appId, modulename, logType, bussiness, subname, errCode, data, extData);
            }
        }

        /// <summary>
        /// Dropped without logging unless ApmInit has already registered appId.
        /// </summary>
        public void ApmPostTcpRequestCount(string appId, string modulename, string data)
        {
            if(_DicApmDeal.ContainsKey(appId))
            {
                _DicApmDeal[appId].ApmPostTcpRequestCount(appId, modulename, data);
            }
        }
        /// <summary>
        /// Passes the proxy settings straight to HttpHelper.
        /// </summary>
        public void SetHttpProxy(int iProxyType, string strProxyIp, int iProxyPort, string strUserName, string strPassword)
	    {
		    HttpHelper.SetProxy(iProxyType, strProxyIp, iProxyPort, strUserName, strPassword);
	    }
    }
}
