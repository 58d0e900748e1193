/*
 * Collects per-process CPU, memory, GDI, thread and handle samples into fixed-bucket histograms
 * and periodically sends them to a remote APM service through a native SDK. After SetProductInfo
 * and Init, a switch config is fetched over HTTP. SetSwitch turns sampling and uploading on or off
 * and, once per process, loads threshold config and sends device base info. The *UsageUpdate
 * methods record samples only while sampling is on. IsUpLoad counts ticks until the upload
 * interval is reached, and UpLoadData serializes the five metrics, has the native library build
 * the payload, posts it and resets the counters.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using elnevik.src.Comm;

namespace elnevik.src.APM
{
    /// <summary>
    /// bucket holds ascending upper bounds, and counts has one more slot than bucket. For i&gt;0,
    /// counts[i] tallies values in (bucket[i-1], bucket[i]]; counts[0] tallies values up to
    /// bucket[0]; the last slot tallies values above the highest bound.
    /// </summary>
    public class Histogram
    {
        public List<uint> bucket { get; set; } = new();//分段
        public List<int> counts { get; set; } = new();
    }

    public class Metric
    {
        public string name { get; set; } = "";
        public Dictionary<string,string> label = new();
        public Histogram histogram { get; set; } = new();
        public uint type { get; set; }
        public uint count { get; set; }
        public double sum { get; set; }

        /// <summary>
        /// Resets only the accumulated values. Name, labels and bucket bounds stay, so the metric
        /// can keep collecting for the next upload period without running _MetricInit again.
        /// </summary>
        public void Clear()
        {
            sum = 0;
            count = 0;
            for (int i = 0; i < histogram.counts.Count; ++i)
            {
                histogram.counts[i] = 0;
            }
        }
    }
    public class APMAssemblesMgr
    {
        /// <summary>
        /// Endpoint names such as get_switch_config and perf_metric are appended directly, so an
        /// override through the environment variable needs the trailing slash.
        /// </summary>
        private static readonly string _apmUrl = Environment.GetEnvironmentVariable("SOLNEZO_APM_URL") ?? "https://apm.perfmon.example/apm/v1/";//接口拼接需要的Url字段，可由环境变量 SOLNEZO_APM_URL 指定
        private string _processName;
        private string _productVersion;
        private string _productName;
        private string _userID;
        private string _app_id;//通过接口获取productname的对应appid
        private bool _bBaseSwitch = false;
        private bool _bBaseUploadSwitch = false;
        /// <summary>
        /// Static, so every instance shares it: once one threshold config load succeeds, later
        /// switch refreshes go straight to GenBaseInfo.
        /// </summary>
        private static bool _bResSetFinish = false;
        public int _curNum { get; set; }//当前最新数据上报的时间，单位秒
        public string UserID//用户ID
        {
            get
            {
                return _userID;
            } 
            set
            {
                _userID = value;
            }
        }

        private string _VersionSdk { get; set; }
        private string _mac { get; set; }

        private Metric _cpuMetric { get; set; } = new();
        private Metric _memoryMetric { get; set; } = new();
        private Metric _gdiMetric { get; set; } = new();
        private Metric _threadMetric { get; set; } = new();
        private Metric _handleMetric { get; set; } = new();

        /// <summary>
        /// IsUpLoad compares this against _curNum/60, and GetAndSetConfig overwrites it with the
        /// server's upinterval.
        /// </summary>
        public int _interval { get; set; } = 10;//上传间隔时间，默认10分钟
        /// <summary>
        /// Retry timer for fetching the switch config. ApmInit starts it with a 60-second period,
        /// DownloadSwith stops it on each tick, and it is restarted only when GetSwitch fails.
        /// </summary>
        private Timer _switchUploadTimer { get; } = new();


        public void SetProductInfo(string processName, string productVersion, string productName)
        {
            _processName = processName;
            _productVersion = productVersion;
            _productName = productName;
        }

        private void Clear()
        {
            _curNum = 0;//上传之后当前数量置0
            _cpuMetric.Clear();
            _memoryMetric.Clear();
            _gdiMetric.Clear();
            _threadMetric.Clear();
            _handleMetric.Clear();
        }

        /// <summary>
        /// The app id sent in every URL and metric label is the product name, except that two
        /// specific product names are replaced by other fixed ids.
        /// </summary>
        private void SetAppId(string app_id)
        {
            _app_id = app_id;
            if (_app_id == "xiadan")
            {
                _app_id = "YOUR_TRADING_APP_ID";
            }
            else if (_app_id == "garvitia")
            {
                _app_id = "YOUR_QUOTES_APP_ID";
            }
        }

        //数据上报
        public void UpLoadData()
        {
            // Runs synchronously: it blocks on the HTTP post. Any exception is logged and
            // swallowed, and in that case the counters are not cleared.
            try
            {
                //清除标志位
                _curNum = 0;

                // With uploading off, the tick counter is still reset but the metric values are
                // kept, so samples keep accumulating into the next period.
                if (!_bBaseUploadSwitch)
                {
                    return;
                }

                List<Metric> metricList = new(){_cpuMetric ,_memoryMetric ,_gdiMetric ,_threadMetric ,_handleMetric};
                string value = JsonConvert.SerializeObject(metricList);

                // The first buffer is sized to the JSON length. The -2 branch relies on the native
                // call having written the required size back into nMaxLen.
                int nMaxLen = value.Length;
                IntPtr flatc_bfbs_data = Marshal.AllocHGlobal( nMaxLen);
                int err = APMDllImport.BuildPerformanceData(_app_id, value,flatc_bfbs_data, ref nMaxLen);
                string json = "";
                if (err == 0)//分配的内存足够
                {
                    json = Marshal.PtrToStringAnsi(flatc_bfbs_data, nMaxLen);
                }
                else if (err == -2)//分配的内存空间不足
                {
                    // Second attempt with a buffer of the size returned through nMaxLen; its
                    // result code decides below whether anything is uploaded.
                    Marshal.FreeHGlobal(flatc_bfbs_data);
                    flatc_bfbs_data = Marshal.AllocHGlobal( nMaxLen);
                    err = APMDllImport.BuildPerformanceData(_app_id, value, flatc_bfbs_data, ref nMaxLen);
                    json = Marshal.PtrToStringAnsi(flatc_bfbs_data, nMaxLen);
                }
                else
                {
                    LogHelper.Error($"获取基础信息错误: {err}");
                }
                // Reached on all three branches, after the string has been copied out of the
                // buffer.
                Marshal.FreeHGlobal(flatc_bfbs_data);

                if (err == 0)
                {
                    // Only a successful build, on the first or second attempt, is posted. Network
                    // errors are logged inside UploadAssemblesData and do not stop the reset
                    // below.
                    UploadAssemblesData(json).Wait();
                }

                // Counters are reset after every build attempt, so a failed build discards that
                // period's samples.
                Clear();
            }
            catch (Exception e)
            {
                LogHelper.Error($"UpLoadData 失败 " + e.Message);
            }
        }

        /// <summary>
        /// SetProductInfo must come first, because SetAppId reads the product name and the metric
        /// labels take the product version.
        /// </summary>
        public void Init()
        {
            SetAppId(_productName);
            ApmInit();
            MetricInit();
        }

        /// <summary>
        /// Bounds and zeroed counts are added only when the list is empty, so calling Init again
        /// keeps the existing histogram; name and labels are rewritten each time.
        /// </summary>
        private void _MetricInit(Metric metric, string name, uint[] buckets, int[] counts)
        {
            if (metric.histogram.bucket.Count == 0)//同一产品重新开始监控时不重复添加分段
            {
                metric.histogram.bucket.AddRange(buckets);
                metric.histogram.counts.AddRange(counts);
            }
            metric.name = name;
            metric.label["app_id"] = _app_id;
            metric.label["a_ver_app"] = _productVersion;
            metric.type = 1; //COUNTER
        }

        /// <summary>
        /// Each counts array is one longer than its bounds, for values above the top bound. For
        /// example, CPU has 9 bounds and 10 slots, and the last slot counts anything over 75.
        /// </summary>
        private void MetricInit()
        {
            _MetricInit(_cpuMetric, "apm_client_cpu_use_rate", new uint[] { 2, 5, 10, 15, 20, 25, 35, 50, 75 }, new int[10]);
            _MetricInit(_memoryMetric, "apm_client_mem_use_amount", new uint[] { 75, 100, 200, 300, 400, 600, 800, 1200 }, new int[9]);
            _MetricInit(_gdiMetric, "apm_client_gdi_use_amount", new uint[] { 3, 10, 40, 100, 300, 700, 1000, 2000, 3000, 4000, 5000 }, new int[12]);
            _MetricInit(_threadMetric, "apm_client_thread_use_amount", new uint[] { 3, 10, 20, 40, 80, 130, 200 }, new int[8]);
            _MetricInit(_handleMetric, "apm_client_handle_use_amount", new uint[] { 30, 80, 150, 300, 600, 1000, 2000, 3000, 4000, 5000 }, new int[11]);
        }

        /// <summary>
        /// Reads the SDK version and the hashed MAC used as device id, arms the retry timer, then
        /// starts the first switch request without awaiting it.
        /// </summary>
        private void ApmInit()
        {
            IntPtr sdk_version_str = APMDllImport.GetSDKVersion();
            _VersionSdk = Marshal.PtrToStringAnsi(sdk_version_str);
            _mac = OsHelper.GetMacByNetworkInterface();

            _switchUploadTimer.Elapsed += DownloadSwith;
            _switchUploadTimer.Interval = 60 * 1000;
            _switchUploadTimer.Enabled = true; //运行定时器

            string url = _apmUrl + "get_switch_config?app_id=" + _app_id + "&a_ver_app=" + _productVersion + "&s_ver=" + _VersionSdk + "&d_uuid=" + _mac;
            GetSwitch(url);
        }

        /// <summary>
        /// Timer handler declared async void, so GetSwitch catches its own errors. Stopping the
        /// timer first means no further ticks fire while the request runs.
        /// </summary>
        private async void DownloadSwith(object source, ElapsedEventArgs e)
        {
            LogHelper.Info("start DownloadSwith");
            _switchUploadTimer.Stop();//关闭上报定时器
            string url = _apmUrl + "get_switch_config?app_id=" + _app_id + "&a_ver_app=" + _productVersion + "&s_ver=" + _VersionSdk + "&d_uuid=" + _mac;
            await GetSwitch(url).ConfigureAwait(false);
        }



        /// <summary>
        /// Downloads the switch config, hands the raw text to the native SDK, then applies it
        /// locally. Any failure, including an HTTP timeout or bad JSON, restarts the timer, so the
        /// request is retried 60 seconds later.
        /// </summary>
        async Task GetSwitch(string url)
        {
            try
            {
                var str = await HttpHelper.GetClient().GetStringAsync(url).ConfigureAwait(false);
                var err = APMDllImport.SetReportSwitch(str);
                if (err != 0)
                {
                    LogHelper.Error($"SetReportSwitch Error: {err}");
                }
                
                // A nonzero SetReportSwitch result is only logged; the same text is still
                // deserialized and applied.
                ApmSwitchData data = JsonConvert.DeserializeObject<ApmSwitchData>(str);
                SetSwitch(data);
            }
            catch (Exception e)
            {
                LogHelper.Error("请求开关异常: " + e.Message);
                //上报定时器开始
                _switchUploadTimer.Start();
            }
        }

        /// <summary>
        /// Nothing changes unless the master Switch is 1, so with any other value the previous
        /// gather and upload flags stay in effect.
        /// </summary>
        public void SetSwitch(ApmSwitchData data)
        {
            if (data.data.Switch != 1) //整体开关
            {
                return;
            }

            try
            {
                // The first enabled response loads threshold config, which then sends base info;
                // later responses send base info directly. Neither call is awaited, so the flags
                // below are set before they finish.
                if (_bResSetFinish)
                {
                    GenBaseInfo();
                }
                else
                {
                    string sdk_version = Marshal.PtrToStringAnsi(APMDllImport.GetSDKVersion());
                    string mac = OsHelper.GetMacByNetworkInterface();
                    string url = _apmUrl + "get_threshold_config?app_id=" + _app_id + "&a_ver_app=" + _productVersion + "&s_ver=" + sdk_version + "&d_uuid=" + mac;
                    GetAndSetConfig(url);
                }
                // Only bit 0 of each field counts: gather_switch 3 enables sampling and 2 disables
                // it, and the default of -1 has bit 0 set.
                int val = data.data.gather_switch & 0x1;
                _bBaseSwitch = Convert.ToBoolean(val);
                val = data.data.up_switch & 0x1;
                _bBaseUploadSwitch = Convert.ToBoolean(val);
            }
            catch (Exception e)
            {
                LogHelper.Error("SetSwitch失败 " + e.Message);
                return;
            }
        }

        /// <summary>
        /// Serializes the device and app description to JSON, lets the native SetClientInfo turn it
        /// into the upload payload and posts it to base_info, using the same buffer-grow retry as
        /// UpLoadData. Callers do not await it, so errors end up only in the log.
        /// </summary>
        public async Task GenBaseInfo()
        {
            try
            {
                string mac = OsHelper.GetMacByNetworkInterface();
                var winVersion = OsHelper.GetWindowVersion();
                BaseInfo info = new()
                {
                    app_id = _app_id,
                    d_uuid = mac,
                    a_bundle_id = _processName,
                    a_ver_app = _productVersion,
                    d_os = winVersion.ToString(),
                    d_model = winVersion.ToString(),
                    d_ver = winVersion.ToString()
                };

                string value = JsonConvert.SerializeObject(info);

                // Unlike UpLoadData, the first buffer has a fixed size of 1024 bytes; a larger
                // payload goes through the -2 branch.
                int nMaxLen = 1024;
                IntPtr flatc_bfbs_data = Marshal.AllocHGlobal(nMaxLen);
                int err = APMDllImport.SetClientInfo(value, flatc_bfbs_data, ref nMaxLen);
                string json = "";
                if (err == 0)//分配的内存足够
                {
                    json = Marshal.PtrToStringAnsi(flatc_bfbs_data, nMaxLen);
                }
                else if (err == -2)//分配的内存空间不足
                {
                    Marshal.FreeHGlobal(flatc_bfbs_data);
                    flatc_bfbs_data = Marshal.AllocHGlobal(nMaxLen);
                    err = APMDllImport.SetClientInfo(value, flatc_bfbs_data, ref nMaxLen);
                    json = Marshal.PtrToStringAnsi(flatc_bfbs_data, nMaxLen);
                }
                else
                {
                    LogHelper.Error($"获取基础信息错误: {err}");
                }
                Marshal.FreeHGlobal(flatc_bfbs_data);
                if (err == 0)
                {
                    await UploadBaseInfo(json).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error($"GenBaseInfo失败 " + e.Message);
                return;
            }
        }

        /// <summary>
        /// Posts the payload to perf_metric. A non-success status is logged with the response body,
        /// and exceptions are logged rather than rethrown.
        /// </summary>
        async Task UploadAssemblesData(string str)
        {

            using (var content = new StringContent(str))
            {
                string url = _apmUrl + "perf_metric";
                try
                {
                    var result = await HttpHelper.GetClient().PostAsync(url, content).ConfigureAwait(false);
                    if (!result.IsSuccessStatusCode)
                    {
                        LogHelper.Error($"上传性能数据失败， code= {result.StatusCode}; content={await result.Content.ReadAsStringAsync().ConfigureAwait(false)}");
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error($"上传性能数据异常，" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same handling as UploadAssemblesData, but for the base_info endpoint.
        /// </summary>
        async Task UploadBaseInfo(string str)
        {
            using (var content = new StringContent(str))
            {
                string url = _apmUrl + "base_info";
                try
                {
                    var result = await HttpHelper.GetClient().PostAsync(url, content).ConfigureAwait(false);
                    if (!result.IsSuccessStatusCode)
                    {
                        LogHelper.Error($"上传基础信息失败， code= {result.StatusCode}; content={await result.Content.ReadAsStringAsync().ConfigureAwait(false)}");
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error($"上传基础信息异常，" + e.Message);
                }
            }
        }

        /// <summary>
        /// Takes the upload interval from the base module, passes the whole response to the native
        /// SDK, marks the config as loaded and sends base info. On any exception the finished flag
        /// stays false, so the next enabled switch response tries again.
        /// </summary>
        async Task GetAndSetConfig(string url)
        {
            try
            {
                LogHelper.Info("Get PubKey url:" + url);
                var str = await HttpHelper.GetClient().GetStringAsync(url).ConfigureAwait(false);
                ApmResData data = JsonConvert.DeserializeObject<ApmResData>(str);
                // Stops at the first base module with a non-empty upinterval and skips modules
                // without one. For example, "5" sets _interval to 5, which IsUpLoad reaches after
                // 300 ticks.
                foreach (var item in data.data.configs)
                {
                    if (item.module == "base")
                    {
                        APMConfigItem cfgItem = JsonConvert.DeserializeObject<APMConfigItem>(item.config);
                        if (!String.IsNullOrEmpty(cfgItem.upinterval))
                        {
                            _interval = Convert.ToInt32(cfgItem.upinterval);
                            break;
                        }
                    }
                }

                APMDllImport.SetReportConfig(str);

                _bResSetFinish = true;
                GenBaseInfo();
            }
            catch (Exception e)
            {
                LogHelper.Error("请求密钥异常: " + e.Message);
            }
        }

        /// <summary>
        /// Each sample raises count, adds to sum and increments one histogram slot; samples are
        /// dropped while gathering is off. The other four update methods follow the same pattern.
        /// </summary>
        public void CpuUsageUpdate(double cpuUsage)
        {
            if (!_bBaseSwitch)
            {
                return;
            }
            _cpuMetric.count++;
            _cpuMetric.sum += cpuUsage;
            UpdateHistogtam(cpuUsage, _cpuMetric.histogram);
        }

        public void MemoryUsageUpdate(double MemoryUsage)
        {
            if (!_bBaseSwitch)
            {
                return;
            }
            // Divides by 1048576 (2^20) before bucketing. For example, 209715200 becomes 200 and
            // lands in the (100, 200] slot.
            MemoryUsage = MemoryUsage / 1048576;
            _memoryMetric.count++;
            _memoryMetric.sum += MemoryUsage;
            UpdateHistogtam(MemoryUsage, _memoryMetric.histogram);
        }

        public void GdiUsageUpdate(uint GdiUsage)
        {
            if (!_bBaseSwitch)
            {
                return;
            }
            _gdiMetric.count++;
            _gdiMetric.sum += GdiUsage;
            UpdateHistogtam(GdiUsage, _gdiMetric.histogram);
        }

        public void ThreadUsageUpdate(int ThreadUsage)
        {
            if (!_bBaseSwitch)
            {
                return;
            }
            _threadMetric.count++;
            _threadMetric.sum += ThreadUsage;
            UpdateHistogtam(ThreadUsage, _threadMetric.histogram);
        }

        public void HandleUsageUpdate(uint HandleUsage)
        {
            if (!_bBaseSwitch)
            {
                return;
            }
            _handleMetric.count++;
            _handleMetric.sum += HandleUsage;
            UpdateHistogtam(HandleUsage, _handleMetric.histogram);
        }

        /// <summary>
        /// Called once per tick. Because of integer division, with _interval 10 the first true
        /// comes on the 600th call, and it keeps returning true until UpLoadData resets _curNum.
        /// </summary>
        public bool IsUpLoad()
        {
            ++_curNum;
            return (_curNum / 60 >= _interval);

        }

        //查找指定值所在的区间并+1，使用二叉查找算法
        private void UpdateHistogtam(double nUsage, Histogram histogram)
        {
            // Binary search over the bounds for the slot whose range holds the value. If no
            // interior range matches, the indexes end past either end of the list and the checks
            // below pick the first or last slot. With the CPU bounds, 3 stops at m=1 because 2 < 3
            // <= 5; 1 ends with e=-1 for slot 0; and 80 ends with s=9 for slot 9.
            int s = 0;//开始索引
            int e = histogram.bucket.Count - 1;//结束索引
            while (s <= e)
            {
                int m = s + (e - s) / 2;//中间索引
                // m > 0 keeps bucket[m-1] in range. A value at or below bucket[0] is never matched
                // here and reaches slot 0 through e < 0.
                if (nUsage <= histogram.bucket[m] && m > 0 && nUsage > histogram.bucket[m - 1])//在两个数之间
                {
                    histogram.counts[m]++;
                    break;
                }
                else if (nUsage > histogram.bucket[m])
                {
                    s = m + 1;//往右搜索
                }
                else
                {
                    e = m - 1;//往左搜索
                }
            }

            //大于最大值
            if (s >= histogram.bucket.Count)
            {
                // A match above breaks with s <= m, so this branch is reached only when the value
                // exceeds every bound.
                histogram.counts[histogram.counts.Count - 1]++;
                return;
            }

            //小于0
            if (e < 0)
            {
                histogram.counts[0]++;
            }
        }
    }
}
