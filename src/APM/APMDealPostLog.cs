/*
 * Collects client performance data and passes log records on to the native layer. ApmPostLog is
 * the entry point. It routes each record by module name and log type: some records feed in-memory
 * URL counters and duration lists, and some are sent on as enriched JSON through
 * APMDllImport.AddErrorLog. Four locks guard the four counter groups, and a fifth guards the list
 * of pending metrics. CreateAllMetrics drains the counters into that list as count and histogram
 * metrics, and UploadMetrics drains the list into encoded payloads of at most 100 metrics each. A
 * two-minute timer runs that pair, and StopAndUpload runs it a last time. Metric labels read the
 * client info stored by SetClientInfo, so metrics built before that call carry whatever
 * ClientBaseInfo holds by default.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using elnevik.src.Comm;
using System.Text.RegularExpressions;

namespace elnevik.src.APM
{
    /// <summary>
    /// Keeps per-instance aggregation state. The timer is started in the constructor, so one
    /// instance begins uploading as soon as it is created and keeps doing so until StopAndUpload
    /// stops it.
    /// </summary>
    public class APMDealPostLog
    {
        /// <summary>
        /// Filled in by SetClientInfo. appId and productVersion feed every metric label and every
        /// app-id comparison below.
        /// </summary>
        ClientBaseInfo _clientInfo { get; set; } = new ClientBaseInfo();

        string ProductVersion1 { get; set; }
        string ProductVersion2 { get; set; }
        string ProductVersion3 { get; set; }
        string ProductVersion4 { get; set; }

        /// <summary>
        /// Metrics waiting for upload. Entries are added by AddMetric and removed in batches by
        /// UploadMetrics, always under locker.
        /// </summary>
        List<Object> _LogMetricList { get; set; } = new List<Object>();
        /// <summary>
        /// Guards _LogMetricList only. AddMetric takes it while a counter lock is already held, and
        /// UploadMetrics takes it on its own.
        /// </summary>
        object locker { get; set; } = new Object();
        /// <summary>
        /// Each of these four locks guards one counter group: web counts, web durations, HTTP
        /// counts and HTTP durations. A writer to one group does not block writers to the others.
        /// </summary>
        private object lockerUrl = new object();
        private object lockerWebTimeCost = new object();
        private object lockerHttpUrl = new object();
        private object lockerHttpTimeCost = new object();
        /// <summary>
        /// Running totals of counted web and HTTP requests since the last CreateAllMetrics. They
        /// are reset to zero only after a metric has been produced from them.
        /// </summary>
        private uint _totalWebUrlCount = 0;
        private uint _totalHttpUrlCount = 0;
        /// <summary>
        /// Keyed by normalized URL from GetUrl. The count dictionaries hold hits per URL, and the
        /// time-cost dictionaries hold every raw duration sample per URL until the next drain.
        /// </summary>
        private Dictionary<string, uint> _SingleWebUrlCountDict = new Dictionary<string, uint>();
        private Dictionary<string, List<int>> _WebUrlTimeCostDict = new Dictionary<string, List<int>>();
        private Dictionary<string, uint> _SingleHttpUrlCountDict = new Dictionary<string, uint>();
        private Dictionary<string, List<int>> _HttpUrlTimeCostDict = new Dictionary<string, List<int>>();
        /// <summary>
        /// Its Elapsed handler builds and uploads the metrics. Elapsed fires on a thread-pool
        /// thread, which is why the shared state behind it is lock-protected.
        /// </summary>
        private System.Timers.Timer _apmUploadTimer { get; } = new System.Timers.Timer();

        public APMDealPostLog()
        {
            // The handler is attached before the timer starts, so no tick can be missed.
            _apmUploadTimer.Elapsed += UploadApmData;
            _apmUploadTimer.Enabled = true;
            // 2 × 60 × 1000 = 120000 ms, which is one upload cycle every two minutes.
            _apmUploadTimer.Interval = 2 * 60 * 1000;
            _apmUploadTimer.Start();
        }
        /// <summary>
        /// Compares a short product name with the stored appId. "xiadan" maps to
        /// "xiadan_pc_client", "hexin" maps to "thshq-client-tyb", and any other name is compared
        /// as given. The comparison is ordinal and case-sensitive, so "Hexin" matches nothing
        /// unless appId is literally "Hexin".
        /// </summary>
        public bool IsThis(string strProductName)
        {
            string strTempName = strProductName;
            if (String.Equals(strProductName, "xiadan"))
            {
                strTempName = "xiadan_pc_client";
            }
            else if (String.Equals(strProductName, "hexin"))
            {
                strTempName = "thshq-client-tyb";
            }
            // Before SetClientInfo has run, this compares against whatever appId ClientBaseInfo
            // starts with.
            return String.Equals(_clientInfo.appId, strTempName);
        }
        /// <summary>
        /// Final flush. The timer is stopped first so that a tick cannot drain the counters at the
        /// same moment, and then whatever has built up since the last tick is converted and sent.
        /// </summary>
        public async Task StopAndUpload()
        {
            _apmUploadTimer?.Stop();
            CreateAllMetrics();
            await UploadMetrics();
        }
        /// <summary>
        /// Timer callback. It is async void because the timer event signature requires void. It
        /// runs the same create-then-upload sequence as StopAndUpload.
        /// </summary>
        private async void UploadApmData(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            CreateAllMetrics();
            await UploadMetrics();
        }

        /// <summary>
        /// Converts all four counter groups into metric objects and clears them. Each group is
        /// handled under its own lock, so producers of other groups keep running. Each metric is
        /// handed to AddMetric, which nests locker inside the group lock. An empty group adds
        /// nothing.
        /// </summary>
        public void CreateAllMetrics()
        {
            lock (lockerUrl)
            {
                // The total metric is emitted only when at least one web request was counted, so
                // quiet intervals produce no total.
                if (_totalWebUrlCount > 0)
                {
                    CountMetric metric = new CountMetric
                    {
                        name = "apm_client_web_request_count",
                        count = _totalWebUrlCount,
                        sum = _totalWebUrlCount
                    };
                    // Every metric carries the app id and product version. The "thshq-client-tyb"
                    // app id additionally gets the four version parts as separate labels.
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                    // The total is reset inside the same lock that AddWebUrlCount uses, so no
                    // increment can fall between reading and clearing it.
                    _totalWebUrlCount = 0;
                }

                foreach (var item in _SingleWebUrlCountDict)
                {
                    CountMetric metric = new CountMetric
                    {
                        name = "apm_client_web_request_url_count",
                        count = item.Value,
                        sum = item.Value
                    };
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    metric.label["url"] = item.Key;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                }
                // Clearing under the lock starts a fresh two-minute window for per-URL counts.
                _SingleWebUrlCountDict.Clear();
            }

            lock (lockerWebTimeCost)
            {
                foreach (var item in _WebUrlTimeCostDict)
                {
                    // count and sum start at zero, and the per-sample updates below fill them
                    // through UpDateHistogram.
                    BucketsMetric metric = new BucketsMetric
                    {
                        name = "apm_client_web_request_time",
                        count = 0,
                        type = 1,
                        sum = 0
                    };
                    // Ten upper bounds in milliseconds, shared by the web and HTTP duration
                    // histograms.
                    metric.histogram.bucket.AddRange(new uint[] { 300, 600, 1000, 1500, 2000, 3000, 4000, 5000, 7000, 10000 });//ms
                    // Eleven zeroed count slots, one more than the ten bounds, so that bucket and
                    // counts stay the sizes UpDateHistogram receives them at.
                    metric.histogram.counts.AddRange(new int[11]);
                    // Every stored sample for this URL is fed in one at a time. A URL with samples
                    // 250, 800 and 12000 updates the histogram three times.
                    foreach (int nTimeCost in item.Value)
                    {
                        metric.UpDateHistogram(nTimeCost);
                    }
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    metric.label["url"] = item.Key;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                }
                // Drops the raw samples once they are folded into histograms, so each sample is
                // reported in exactly one cycle.
                _WebUrlTimeCostDict.Clear();
            }

            // Same pattern as the web count section, using the HTTP total and the per-URL HTTP
            // dictionary.
            lock (lockerHttpUrl)
            {
                if (_totalHttpUrlCount > 0)
                {
                    CountMetric metric = new CountMetric
                    {
                        name = "apm_client_http_request_count",
                        count = _totalHttpUrlCount,
                        sum = _totalHttpUrlCount
                    };
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                    _totalHttpUrlCount = 0;
                }
                // One count metric per distinct normalized HTTP URL, labelled like the web per-URL
                // metrics.
                foreach (var item in _SingleHttpUrlCountDict)
                {
                    CountMetric metric = new CountMetric
                    {
                        name = "apm_client_http_request_url_count",
                        count = item.Value,
                        sum = item.Value
                    };
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    metric.label["url"] = item.Key;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                }
                _SingleHttpUrlCountDict.Clear();
            }

            // Builds HTTP duration histograms per URL with the same bounds as the web durations.
            lock (lockerHttpTimeCost)
            {
                foreach (var item in _HttpUrlTimeCostDict)
                {
                    BucketsMetric metric = new BucketsMetric
                    {
                        name = "apm_client_http_request_time",
                        count = 0,
                        type = 1,
                        sum = 0
                    };
                    // Must stay in step with the eleven count slots added on the next line.
                    metric.histogram.bucket.AddRange(new uint[] { 300, 600, 1000, 1500, 2000, 3000, 4000, 5000, 7000, 10000 });//ms
                    metric.histogram.counts.AddRange(new int[11]);
                    foreach (int nTimeCost in item.Value)
                    {
                        metric.UpDateHistogram(nTimeCost);
                    }
                    metric.label["app_id"] = _clientInfo.appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    metric.label["url"] = item.Key;
                    if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                    }
                    AddMetric(metric);
                }
                _HttpUrlTimeCostDict.Clear();
            }
        }

        /// <summary>
        /// Serializes and encodes the pending metrics under locker, then uploads outside the lock.
        /// AddMetric callers are therefore not blocked while network calls are awaited. Payloads
        /// are uploaded one after another in the order they were built.
        /// </summary>
        public async Task UploadMetrics()
        {
            List<string> _list = new List<string>();
            // The list is read and cleared in one locked block, so metrics added while the upload
            // runs go into the next cycle.
            lock (locker)
            {
                // Nothing pending means no payload and no upload call.
                if (_LogMetricList.Count <= 0)
                {
                    return;
                }
                // Up to 100 metrics fit into a single payload.
                if (_LogMetricList.Count <= 100)
                {
                    string _encodeData = APMReport.EncodeSendData(JsonConvert.SerializeObject(_LogMetricList), _clientInfo.appId);
                    // An empty encoded string is treated as an encoding failure and skipped. The
                    // metrics it held are still cleared below.
                    if (string.Empty != _encodeData)
                    {
                        _list.Add(_encodeData);
                    }
                }
                else
                {
                    // Larger lists are split into chunks of 100. For example, 250 metrics flush at
                    // i = 99 and i = 199 with 100 each, and at i = 249 (the last index) with 50,
                    // giving three payloads.
                    List<object> _tempList = new List<object>();
                    for (int i = 0; i < _LogMetricList.Count; i++)
                    {
                        _tempList.Add(_LogMetricList[i]);
                        // The second condition flushes the final partial chunk. Without it, any
                        // remainder below 100 would be lost when the list is cleared.
                        if (i % 100 == 99 || i == (_LogMetricList.Count - 1))
                        {
                            string _encodeData = APMReport.EncodeSendData(JsonConvert.SerializeObject(_tempList), _clientInfo.appId);
                            if (string.Empty != _encodeData)
                            {
                                _list.Add(_encodeData);
                            }
                            _tempList.Clear();
                        }
                    }
                }

                // Clears even when some chunks failed to encode, so failed metrics are not
                // retried.
                _LogMetricList.Clear();
            }

            // Each payload is awaited before the next one starts, so uploads happen one after
            // another.
            foreach (var item in _list)
            {
                await APMReport.UploadMetrics(item);
            }
        }


        /// <summary>
        /// Expects the keys "appID", "userId", "userName" and "productVersion", each holding a
        /// string. A missing key or a non-string value throws, and the catch logs it. When that
        /// happens, fields assigned before the failure keep their new values.
        /// </summary>
        public void SetClientInfo(Dictionary<string, object> clientInfo)
        {
            try
            {
                _clientInfo.appId = (string)clientInfo["appID"];
                _clientInfo.userId = (string)clientInfo["userId"];
                _clientInfo.userName = (string)clientInfo["userName"];
                _clientInfo.productVersion = (string)clientInfo["productVersion"];

                // The version is split only for "thshq-client-tyb". The four parts later appear as
                // labels and JSON fields for that app id.
                if (String.Equals(_clientInfo.appId, "thshq-client-tyb"))
                {
                    string[] _versionParts = _clientInfo.productVersion.Split('.');
                    // A version like "1.2.3" or "1.2.3.4.5" is rejected. The method then returns
                    // before the native call, while appId, userId, userName and productVersion
                    // stay set.
                    if (_versionParts.Length != 4)
                    {
                        LogHelper.Error("productVersion error appId=" + _clientInfo.appId + " , productVersion=" + _clientInfo.productVersion);
                        return;
                    }
                    ProductVersion1 = _versionParts[0];
                    ProductVersion2 = _versionParts[1];
                    ProductVersion3 = _versionParts[2];
                    ProductVersion4 = _versionParts[3];
                }

                // Removes these keys from the caller's own dictionary, so the JSON sent below
                // holds userId, userName and any other keys the caller passed.
                clientInfo.Remove("appID");
                clientInfo.Remove("productVersion");

                string _strJson = JsonConvert.SerializeObject(clientInfo);

                // Passes the app id and the remaining user fields to the native layer.
                APMDllImport.SetUserInfoEx(_clientInfo.appId, _strJson);

                LogHelper.Info("set user info success, info = " + _strJson);
            }
            catch (Exception e)
            {
                LogHelper.Error("SetClientInfo失败 " + e.Message);
            }
        }
        /// <summary>
        /// Queues one finished metric object for the next UploadMetrics.
        /// </summary>
        public void AddMetric(Object obj)
        {
            lock (locker)
            {
                _LogMetricList.Add(obj);
            }
        }
        /// <summary>
        /// Null or empty URLs are ignored. Otherwise the call adds one to both the running total
        /// and this URL's own count.
        /// </summary>
        public void AddWebUrlCount(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            lock (lockerUrl)
            {
                _totalWebUrlCount++;

                // The first sighting of a URL stores 1. Later sightings add to it, so repeated
                // calls for one URL add up.
                if (_SingleWebUrlCountDict.ContainsKey(url))
                {
                    _SingleWebUrlCountDict[url] = _SingleWebUrlCountDict[url] + 1;
                }
                else
                {
                    _SingleWebUrlCountDict.Add(url, 1);
                }
            }
        }
        /// <summary>
        /// Appends one duration sample for the URL. Samples are kept raw until CreateAllMetrics
        /// turns them into a histogram.
        /// </summary>
        public void AddWebUrlTimeCost(string url, int nTimeCost)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            lock (lockerWebTimeCost)
            {
                // Duplicates are kept: each call adds one more sample to the URL's list.
                if (_WebUrlTimeCostDict.ContainsKey(url))
                {
                    _WebUrlTimeCostDict[url].Add(nTimeCost);
                }
                else
                {
                    _WebUrlTimeCostDict.Add(url, new List<int> { nTimeCost });
                }
            }
        }
        /// <summary>
        /// The HTTP counterpart of AddWebUrlCount, guarded by its own lock.
        /// </summary>
        public void AddHttpUrlCount(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            lock (lockerHttpUrl)
            {
                _totalHttpUrlCount++;

                if (_SingleHttpUrlCountDict.ContainsKey(url))
                {
                    _SingleHttpUrlCountDict[url] = _SingleHttpUrlCountDict[url] + 1;
                }
                else
                {
                    _SingleHttpUrlCountDict.Add(url, 1);
                }
            }
        }
        /// <summary>
        /// The HTTP counterpart of AddWebUrlTimeCost. Samples end up in the
        /// apm_client_http_request_time histograms.
        /// </summary>
        public void AddHttpUrlTimeCost(string url, int nTimeCost)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            lock (lockerHttpTimeCost)
            {
                if (_HttpUrlTimeCostDict.ContainsKey(url))
                {
                    _HttpUrlTimeCostDict[url].Add(nTimeCost);
                }
                else
                {
                    _HttpUrlTimeCostDict.Add(url, new List<int> { nTimeCost });
                }
            }
        }
        public string GetUrl(string url)
        {
            // Everything from the first '?' on is dropped. Without a '?', the whole string is
            // used.
            int nPos = url.IndexOf('?');
            string strTempUrl = string.Empty;
            if (nPos == -1)
            {
                strTempUrl = url;
            }
            else
            {
                strTempUrl = url.Substring(0, nPos);
            }

            // Without "//", the query-stripped string is returned as is, digits included.
            int nIndex = strTempUrl.IndexOf("//");
            if (nIndex == -1)
            {
                return strTempUrl;
            }

            string strHttp = strTempUrl.Substring(0, nIndex + 2);
            string strLeftUrl = strTempUrl.Substring(nIndex + 2);
            nIndex = strLeftUrl.IndexOf('/');
            if (nIndex == -1)
            {
                return strTempUrl;
            }
            string strDomain = strLeftUrl.Substring(0, nIndex);
            string strNewUrl = Regex.Replace(strLeftUrl.Substring(nIndex), "\\d{1,}", "*");
            strTempUrl = strHttp + strDomain + strNewUrl;

            return strTempUrl;
        }

        public string GetDoMain(string strUrl)
        {
            int nPos = strUrl.IndexOf("//");

            string strTempUrl = string.Empty;

            if (nPos == -1)
            {
                strTempUrl = strUrl;
            }
            else
            {
                strTempUrl = strUrl.Substring(nPos + 2);

                // Without a '/' after the host, everything after "//" is taken as the domain.
                int nEnd = strTempUrl.IndexOf('/');
                if (nEnd != -1)
                {
                    strTempUrl = strTempUrl.Substring(0, nEnd);
                }
            }
            return strTempUrl;
        }
        /// <summary>
        /// Routes a log record by modulename, and then by logType. pc-login records become a
        /// login-time histogram. pc-web and pc-http records feed the counters and may be forwarded
        /// as slow-request, white-screen or enriched records. Any other module is forwarded
        /// directly. Each branch catches its own parsing errors and logs them, so no exception
        /// leaves this method.
        /// </summary>
        public void ApmPostLog(string appId, string modulename, string logType, string bussiness,
                               string subname, string errCode, string data, string extData)
        {
            // Only the apm_login_ok type of pc-login is handled here. Any other pc-login log type
            // skips every branch and is dropped.
            if (string.Equals(modulename, "pc-login") && string.Equals(logType, "apm_login_ok"))
            {
                try
                {
                    LoginData loginData = JsonConvert.DeserializeObject<LoginData>(data);
                    // A reversed start and end is rejected before it can produce a negative
                    // duration.
                    if (loginData.Start > loginData.End)
                    {
                        //无符号整型相减电脑时间没有校正 导致异常 目前场景不使用
                        LogHelper.Error("login info error! appId=" + appId + " , modulename=" + modulename + ", bussiness=" + bussiness + ", subname=" + subname + ", data=" + data);
                        return;
                    }
                    // For example, Start 1000 and End 2800 give 1800.
                    int nTimeCost = (int)(loginData.End - loginData.Start);
                    BucketsMetric metric = new BucketsMetric();
                    // The login histogram has its own eight bounds in milliseconds and nine count
                    // slots, one more than the bounds.
                    metric.histogram.bucket.AddRange(new uint[] { 500, 1000, 1500, 2000, 2500, 3000, 4000, 5000 }); //ms
                    metric.histogram.counts.AddRange(new int[9]);
                    metric.name = "apm_client_login_time";
                    // Labelled with the appId argument rather than the stored client appId, while
                    // the version label still comes from the stored client info.
                    metric.label["app_id"] = appId;
                    metric.label["a_ver_app"] = _clientInfo.productVersion;
                    metric.type = 1;
                    metric.UpDateHistogram(nTimeCost);

                    int nRet = -1;
                    // Non-special app ids forward the raw data string unchanged.
                    // "thshq-client-tyb" instead sends a rebuilt JSON object with Start, End and
                    // the four version parts.
                    if (!String.Equals(appId, "thshq-client-tyb"))
                    {
                        AddMetric(metric);
                        nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, data, extData);
                    }
                    else
                    {
                        metric.label["ProductVersion1"] = ProductVersion1;
                        metric.label["ProductVersion2"] = ProductVersion2;
                        metric.label["ProductVersion3"] = ProductVersion3;
                        metric.label["ProductVersion4"] = ProductVersion4;
                        AddMetric(metric);
                        Dictionary<string, Object> _jsonDict = new Dictionary<string, Object>();
                        _jsonDict.TryAdd("Start", loginData.Start);
                        _jsonDict.TryAdd("End", loginData.End);

                        _jsonDict.TryAdd("ProductVersion1", ProductVersion1);
                        _jsonDict.TryAdd("ProductVersion2", ProductVersion2);
                        _jsonDict.TryAdd("ProductVersion3", ProductVersion3);
                        _jsonDict.TryAdd("ProductVersion4", ProductVersion4);

                        nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(_jsonDict), extData);
                    }
                    // A non-zero return from AddErrorLog is treated as failure and only logged.
                    // The metric queued above still stays.
                    if (0 != nRet)
                    {
                        LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error("Login info parse failed, " + e.Message);
                }
            }
            else if (string.Equals(modulename, "pc-web"))
            {
                // A counted page view. It is deserialized into APMUrlInfo and only its url is
                // used.
                if (string.Equals(logType, "apm_count"))
                {
                    try
                    {
                        // An empty or null payload or a missing url ends processing without an
                        // error log.
                        APMUrlInfo apmLogData = JsonConvert.DeserializeObject<APMUrlInfo>(data);
                        if (apmLogData == null || string.IsNullOrEmpty(apmLogData.url))
                        {
                            return;
                        }
                        string strUrl = GetUrl(apmLogData.url);
                        AddWebUrlCount(strUrl);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("APM_COUNT INFO parse failed, " + e.Message);
                    }
                }
                else if (string.Equals(logType, "apm_web_ok"))
                {
                    // A finished page load. It records duration samples and may emit slow-request,
                    // white-screen and skywalk records, in that order. Each of them reads the same
                    // apmLogData dictionary, which grows as fields are added along the way.
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null)
                        {
                            return;
                        }
                        // nativeCreateTime and url are both needed, because every derived time
                        // below is built on nativeCreateTime.
                        if (!apmLogData.ContainsKey("nativeCreateTime") || !apmLogData.ContainsKey("url"))
                        {
                            return;
                        }

                        string strTempUrl = (string)apmLogData["url"];
                        if (string.IsNullOrEmpty(strTempUrl))
                        {
                            return;
                        }
                        string strUrl = GetUrl(strTempUrl);
                        string strDomain = GetDoMain(strUrl);
                        apmLogData["extractUrl"] = strUrl;
                        apmLogData["domain"] = strDomain;

                        // Newtonsoft stores whole JSON numbers as Int64, so the unboxing works for
                        // integers. A fractional or string value makes it throw, and the catch
                        // logs it.
                        Int64 nativeCreateTime = (Int64)apmLogData["nativeCreateTime"];
                        Int64 nTimeCost = -1;
                        // loadPageTime is preferred over nativeLoadEndTime. Without either one,
                        // nothing is recorded.
                        if (apmLogData.ContainsKey("loadPageTime"))
                        {
                            nTimeCost = (Int64)apmLogData["loadPageTime"];
                        }
                        else if (apmLogData.ContainsKey("nativeLoadEndTime"))
                        {
                            nTimeCost = (Int64)apmLogData["nativeLoadEndTime"];
                        }
                        else
                        {
                            return;
                        }
                        // For example, nativeCreateTime 200 plus loadPageTime 3100 gives 3300,
                        // which is recorded and, being above 3000, also logged as a slow request.
                        Int64 nLoadPageTime = nativeCreateTime + nTimeCost;

                        // The cast to int matches the int sample lists. Values above int range
                        // would wrap.
                        AddWebUrlTimeCost(strUrl, (int)nLoadPageTime);

                        // Only the presence of the "first" key matters, not its value. The same
                        // sample is also stored under a separate "first_"-prefixed key, so it gets
                        // its own histogram.
                        if (apmLogData.ContainsKey("first"))
                        {
                            AddWebUrlTimeCost("first_" + strUrl, (int)nLoadPageTime);
                        }

                        // timeCost is written into apmLogData, so the later white-screen and
                        // skywalk records also carry it when the page was slow.
                        if (nLoadPageTime > 3000)
                        {
                            apmLogData["timeCost"] = nLoadPageTime;
                            int nRet = -1;
                            if (!String.Equals(appId, "thshq-client-tyb"))
                            {
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_web_slow_request", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            else
                            {
                                // TryAdd leaves existing keys alone, so running this again in the
                                // later branches neither throws nor overwrites.
                                apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                                apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                                apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                                apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_web_slow_request", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            if (0 != nRet)
                            {
                                LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                            }
                        }

                        // domReadyTime is preferred over nativeDomTime. Without either one, the
                        // method returns here, which also skips the skywalk check further down.
                        Int64 nWhiteScreen = -1;
                        if (apmLogData.ContainsKey("domReadyTime"))
                        {
                            nWhiteScreen = (Int64)apmLogData["domReadyTime"];
                        }
                        else if (apmLogData.ContainsKey("nativeDomTime"))
                        {
                            nWhiteScreen = (Int64)apmLogData["nativeDomTime"];
                        }
                        else
                        {
                            return;
                        }

                        // For example, nativeCreateTime 200 plus domReadyTime 3900 gives 4100,
                        // which is above the 4000 limit and is logged as apm_web_white_screen with
                        // whiteScreen 4100.
                        Int64 nWhiteScreenTime = nWhiteScreen + nativeCreateTime;
                        if (nWhiteScreenTime > 4000)
                        {
                            apmLogData["whiteScreen"] = nWhiteScreenTime;
                            int nRet = -1;
                            if (!String.Equals(appId, "thshq-client-tyb"))
                            {
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_web_white_screen", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            else
                            {
                                apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                                apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                                apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                                apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_web_white_screen", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            if (0 != nRet)
                            {
                                LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                            }
                        }

                        // The skywalk check below runs only when extData is a non-empty JSON
                        // object.
                        if (string.IsNullOrEmpty(extData))
                        {
                            return;
                        }
                        Dictionary<string, Object> _extData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(extData);
                        if (_extData != null)
                        {
                            // Only the string value "true" counts. The record is then forwarded
                            // under its original logType with all fields added so far.
                            if (_extData.ContainsKey("skywalk") && string.Equals((string)_extData["skywalk"], "true"))
                            {
                                int nRet = -1;
                                if (!String.Equals(appId, "thshq-client-tyb"))
                                {
                                    nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                                }
                                else
                                {
                                    apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                                    apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                                    apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                                    apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                                    nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                                }
                                if (0 != nRet)
                                {
                                    LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("apm_web_ok INFO parse failed, " + e.Message);
                    }
                }
                else if (string.Equals(logType, "apm_web_resource_fail"))
                {
                    // A failed resource load. It needs both url and mainUrl, adds normalized forms
                    // of both plus the domain, and forwards the record. It does not touch the
                    // counters.
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null)
                        {
                            return;
                        }
                        if (!apmLogData.ContainsKey("url"))
                        {
                            return;
                        }

                        string strTempUrl = (string)apmLogData["url"];
                        if (string.IsNullOrEmpty(strTempUrl))
                        {
                            return;
                        }

                        string strUrl = GetUrl(strTempUrl);
                        string strDomain = GetDoMain(strUrl);
                        apmLogData["extractUrl"] = strUrl;
                        apmLogData["domain"] = strDomain;

                        // Without a non-empty mainUrl the record is dropped, even though
                        // extractUrl and domain have already been added.
                        if (!apmLogData.ContainsKey("mainUrl"))
                        {
                            return;
                        }

                        string strMainUrl = (string)apmLogData["mainUrl"];
                        if (string.IsNullOrEmpty(strMainUrl))
                        {
                            return;
                        }

                        // Only the normalized main URL is added. No domain is taken from it.
                        string strExtractMainUrl = GetUrl(strMainUrl);
                        apmLogData["extractMainUrl"] = strExtractMainUrl;

                        int nRet = -1;
                        if (!String.Equals(appId, "thshq-client-tyb"))
                        {
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        else
                        {
                            apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                            apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                            apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                            apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        if (0 != nRet)
                        {
                            LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("web INFO parse failed, appId=" + appId + " , modulename=" + modulename + ", bussiness=" + bussiness + ", subname=" + subname + ", " + e.Message);
                    }
                }
                else
                {
                    // Any other pc-web log type is forwarded with extractUrl and domain added, as
                    // long as it has a non-empty url.
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null)
                        {
                            return;
                        }
                        if (!apmLogData.ContainsKey("url"))
                        {
                            return;
                        }

                        string strTempUrl = (string)apmLogData["url"];
                        if (string.IsNullOrEmpty(strTempUrl))
                        {
                            return;
                        }

                        string strUrl = GetUrl(strTempUrl);
                        string strDomain = GetDoMain(strUrl);
                        apmLogData["extractUrl"] = strUrl;
                        apmLogData["domain"] = strDomain;

                        int nRet = -1;
                        if (!String.Equals(appId, "thshq-client-tyb"))
                        {
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        else
                        {
                            apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                            apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                            apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                            apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        if (0 != nRet)
                        {
                            LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("web INFO parse failed, appId=" + appId + " , modulename=" + modulename + ", bussiness=" + bussiness + ", subname=" + subname + ", " + e.Message);
                    }
                }
            }
            else if (string.Equals(modulename, "pc-http"))
            {
                // Counts an HTTP request. A payload that is null or has no url key is logged as
                // incorrect. A url value that is null or not a string throws, and the catch logs
                // it.
                if (string.Equals(logType, "apm_count"))
                {
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null || !apmLogData.ContainsKey("url"))
                        {
                            LogHelper.Error("data info incorrect " + data);
                            return;
                        }
                        string strUrl = GetUrl((string)apmLogData["url"]);
                        AddHttpUrlCount(strUrl);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("data parse failed  " + data + ", " + e.Message);
                    }
                }
                else if (string.Equals(logType, "apm_http_ok"))
                {
                    // A completed HTTP request. It needs url and timeCost, stores timeCost as a
                    // duration sample, and logs it as a slow request when it is above 3000.
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null || (!apmLogData.ContainsKey("url") || !apmLogData.ContainsKey("timeCost")))
                        {
                            LogHelper.Error("data info incorrect " + data);
                            return;
                        }
                        string strTempUrl = (string)apmLogData["url"];
                        if (string.IsNullOrEmpty(strTempUrl))
                        {
                            return;
                        }

                        string strUrl = GetUrl(strTempUrl);
                        string strDomain = GetDoMain(strUrl);
                        apmLogData["extractUrl"] = strUrl;
                        apmLogData["domain"] = strDomain;

                        // Unlike apm_web_ok, the reported timeCost is used directly, with no base
                        // time added.
                        Int64 nLoadTime = (Int64)apmLogData["timeCost"];
                        AddHttpUrlTimeCost(strUrl, (int)nLoadTime);

                        // For example, timeCost 3500 is stored in the histogram and also forwarded
                        // as apm_http_slow_request. A value of exactly 3000 is only stored.
                        if (nLoadTime > 3000)
                        {
                            int nRet = -1;
                            if (!String.Equals(appId, "thshq-client-tyb"))
                            {
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_http_slow_request", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            else
                            {
                                apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                                apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                                apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                                apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                                nRet = APMDllImport.AddErrorLog(appId, modulename, "apm_http_slow_request", bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                            }
                            if (0 != nRet)
                            {
                                LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("data parse failed  " + data + ", " + e.Message);
                    }
                }
                else
                {
                    // Any other pc-http log type is enriched with extractUrl and domain and
                    // forwarded, as long as it has a non-empty url.
                    try
                    {
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null)
                        {
                            return;
                        }
                        if (!apmLogData.ContainsKey("url"))
                        {
                            return;
                        }

                        string strTempUrl = (string)apmLogData["url"];
                        if (string.IsNullOrEmpty(strTempUrl))
                        {
                            return;
                        }

                        string strUrl = GetUrl(strTempUrl);
                        string strDomain = GetDoMain(strUrl);
                        apmLogData["extractUrl"] = strUrl;
                        apmLogData["domain"] = strDomain;

                        int nRet = -1;
                        if (!String.Equals(appId, "thshq-client-tyb"))
                        {
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        else
                        {
                            apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                            apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                            apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                            apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                            nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                        }
                        if (0 != nRet)
                        {
                            LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error("http INFO parse failed, appId=" + appId + " , modulename=" + modulename + ", bussiness=" + bussiness + ", subname=" + subname + ", " + e.Message);
                    }
                }
            }
            else
            {
                // Modules not named above are forwarded without URL processing.
                try
                {
                    int nRet = -1;
                    // For non-special app ids the data string is passed through unparsed, so it
                    // does not need to be JSON.
                    if (!String.Equals(appId, "thshq-client-tyb"))
                    {
                        nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, data, extData);
                    }
                    else
                    {
                        // For "thshq-client-tyb" the data must parse as a JSON object so that the
                        // version parts can be added. A null result drops the record, and invalid
                        // JSON throws into the catch.
                        Dictionary<string, Object> apmLogData = JsonConvert.DeserializeObject<Dictionary<string, Object>>(data);
                        if (apmLogData == null)
                        {
                            return;
                        }
                        apmLogData.TryAdd("ProductVersion1", ProductVersion1);
                        apmLogData.TryAdd("ProductVersion2", ProductVersion2);
                        apmLogData.TryAdd("ProductVersion3", ProductVersion3);
                        apmLogData.TryAdd("ProductVersion4", ProductVersion4);
                        nRet = APMDllImport.AddErrorLog(appId, modulename, logType, bussiness, subname, errCode, JsonConvert.SerializeObject(apmLogData), extData);
                    }
                    if (0 != nRet)
                    {
                        LogHelper.Error(string.Format("AddErrorLog failed nRet={0}", nRet));
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error("other errors " + e.Message + " appid=" + appId);
                }
            }
        }
        public void ApmPostTcpRequestCount(
        string appId, string modulename, string data)
        {

        }
    }
}
