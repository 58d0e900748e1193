/*
 * Collects application-defined metrics for one module and uploads them in batches. InitMonitor
 * fetches a threshold config; SetCustomModuleInfo parses its entry for _strModuleName into
 * _metricModuleDict, and the config is fetched again every two hours. Callers pass JSON samples to
 * ParseMetricData, which checks them against that config and stores raw values per label
 * combination in _customMetricDict under _locker. On each upload tick, on stop, or after every
 * sample when the interval is zero, CreateCustomMetrics turns those values into CountMetric or
 * BucketsMetric records, and UploadMetrics encodes them in groups of up to 100 and posts them.
 */
using elnevik.src.Comm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;



namespace elnevik.src.APM
{

    /// <summary>
    /// One metric definition from the downloaded config. Type 0 is aggregated as a count and type 1
    /// as a histogram over the histogram bounds; any other type is rejected. uploadmetricname is
    /// both the key callers pass to ParseMetricData and the uploaded name. metrickeyname is the
    /// field read from each sample, and labels are the sample fields that split the data into
    /// separate series.
    /// </summary>
    public class MetricModule
    {
        public int type { get; set; }
        public List<uint> histogram { get; set; }
        public List<string> labels { get; set; }
        public bool iscollect { get; set; } = true;
        public string metrickeyname { get; set; }
        public string uploadmetricname { get; set; }
    }


    public class MetricVal
    {  //尾标与统计数据，当类型为时方法时，统计数据存入方法列表
        public Dictionary<string, string> metricLabels { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Raw sample values in arrival order, each truncated to int by AddCustomData;
        /// CreateCustomMetrics later sums or buckets them.
        /// </summary>
        public List<int> lListVals { get; set; } = new List<int>();
    }


    /// <summary>
    /// For one module, maps a series key built from the module name and label values to that
    /// series' accumulated values.
    /// </summary>
    public class MetricKey
    {
        // 模块名以及对应的数据
        public Dictionary<string, MetricVal> MetricKeys { get; set; } = new Dictionary<string, MetricVal>();
    }

    


    public class APMCustomDefineMonitor
    {
        const string _configUrl = "https://apm.example/apm/v1/";

        public string _strAppid { get; set; }
        public string _productVersion { get; set; }
        /// <summary>
        /// Active definitions keyed by uploadmetricname. The dictionary is rebuilt from scratch on
        /// each config parse, and only entries with iscollect true are added.
        /// </summary>
        public ConcurrentDictionary<string, MetricModule> _metricModuleDict { get; set; } = new ConcurrentDictionary<string, MetricModule>();
        
        /// <summary>
        /// Module name to pending series. Guarded by _locker and emptied each time
        /// CreateCustomMetrics converts it.
        /// </summary>
        public Dictionary<string, MetricKey> _customMetricDict { get; set; } = new Dictionary<string, MetricKey>();

        /// <summary>
        /// Guards _customMetricDict. CreateCustomMetrics takes _metricLocker through AddMetrics
        /// while holding this lock, so new code that needs both locks must take them in that order.
        /// </summary>
        private object _locker = new object();
        public string _strModuleName { get; set; }

        //需要上报的指标
        private List<object> _logMetricsList = new List<object>();
        /// <summary>
        /// Guards _logMetricsList, which AddMetrics appends to and UploadMetrics drains.
        /// </summary>
        private object _metricLocker = new object();
        private Timer _customMetricsUploadTimer { get; } = new Timer();

        //定时下载配置项
        private Timer _customConfigDownloadTimer { get; } = new Timer();



        private string _strVersionSdk
        {
            get; set;
        }

        private string _strMac
        {
            get; set;
        }

        /// <summary>
        /// Set when the config's uploadinterval is 0. Every accepted sample is then converted and
        /// uploaded synchronously instead of waiting for the timer.
        /// </summary>
        private bool _bIsUploadRightNow { get; set; }



        /// <summary>
        /// This is async void, so the caller cannot await the first config download. _strAppid,
        /// _productVersion and _strModuleName have to be set before the call, because the config
        /// URL and the module match read them. The refresh timer is wired only after the first
        /// download; 1000 * 30 * 120 ms is 7,200,000 ms, which is two hours.
        /// </summary>
        public async void InitMonitor()
        {

            _strVersionSdk = Marshal.PtrToStringAnsi(APMDllImport.GetSDKVersion());
            _strMac = OsHelper.GetMacByNetworkInterface();

            await DownloadCustomConfig();
            _customConfigDownloadTimer.Elapsed += DownloadCustomConfigEvent;
            _customConfigDownloadTimer.Enabled = true;
            _customConfigDownloadTimer.Interval = 1000 * 30 * 120;
            _customConfigDownloadTimer.Start();
        }


        private void StartUploadTimer(int nInterval = 1)
        {
            // This runs again on every config reload, so the handler is removed before it is
            // added, keeping exactly one subscription. Removing a handler that was never added
            // does nothing. nInterval is in minutes: 5 gives 5 * 60 * 1000 = 300,000 ms.
            _customMetricsUploadTimer.Stop();
            _customMetricsUploadTimer.Elapsed -= UploadCustomMetricsEvent;
            _customMetricsUploadTimer.Elapsed += UploadCustomMetricsEvent;
            _customMetricsUploadTimer.Enabled = true;
            _customMetricsUploadTimer.Interval = nInterval * 60 * 1000;
            _customMetricsUploadTimer.Start();            
        }

        
        /// <summary>
        /// Both timers are stopped first so no new ticks start during the final flush. Whatever is
        /// still pending is then converted and uploaded.
        /// </summary>
        public async Task StopCustomModuleAndUpload()
        {
            _customConfigDownloadTimer.Stop();
            _customMetricsUploadTimer.Stop();

            // 防止丢数据，停止是再上报一次数据
            CreateCustomMetrics();
            await UploadMetrics();
        }

        public async Task DownloadCustomConfig()
        {
            string url = string.Empty;
            try
            {
                // _strVersionSdk and _strMac stay null until InitMonitor fills them, and string
                // interpolation renders null as empty.
                url = $"{_configUrl}get_threshold_config?app_id={_strAppid}&a_ver_app={_productVersion}&s_ver={_strVersionSdk}&d_uuid={_strMac}";

                var response = await HttpHelper.GetClient().GetAsync(url);
                if (!response.IsSuccessStatusCode)
                {
                    LogHelper.Error($"config download failed, statusCode = {response.StatusCode}");
                    return;
                }
                var strConfigData = await response.Content.ReadAsStringAsync();
                var apmResData = JsonConvert.DeserializeObject<ApmResData>(strConfigData);
                // Only status_code 0 with a non-empty config list is applied. A null result is
                // logged with the raw response, while a body that fails to parse goes to the
                // catch. In both cases the current definitions stay in place.
                if (apmResData != null && apmResData.status_code == 0 && apmResData.data.configs.Count != 0)
                {

                    foreach (ApmResConfig apmResConfig in apmResData.data.configs)
                    {
                        // The match is ordinal and case-sensitive, and only the first config whose
                        // module equals _strModuleName is applied.
                        if (string.Equals(apmResConfig.module, _strModuleName))
                        {
                            SetCustomModuleInfo(apmResConfig.config);
                            break;
                        }
                    }
                }
                else
                {
                    LogHelper.Error("response data error, data=" + strConfigData);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("DownloadCustomConfig failed , url = " + url + ", error message=" + e.Message);
            }
        }



        /// <summary>
        /// Parses a JSON object holding a metrics array and an optional uploadinterval in minutes,
        /// replaces the active definitions and sets the upload schedule. Returns false on empty
        /// input, a missing or empty metrics value, no usable definitions, or a parse error;
        /// otherwise returns true.
        /// </summary>
        public bool SetCustomModuleInfo(string strModuleInfo)
        {

            if (string.IsNullOrEmpty(strModuleInfo))
            {
                return false;
            }

            try
            {
                JObject jsonObj = JObject.Parse(strModuleInfo);

                if (!jsonObj.ContainsKey("metrics"))
                {
                    LogHelper.Error("CustomModuleInfo error info=" + strModuleInfo);
                    return false;
                }

                string strMetrics = jsonObj["metrics"].ToString();
                if (string.IsNullOrEmpty(strMetrics))
                {
                    LogHelper.Error("CustomModuleInfo error info=" + strModuleInfo);
                    return false;
                }

                // The dictionary is cleared before the new list is read. A config whose metrics
                // are all invalid, or that fails to deserialize, therefore leaves no definitions
                // active rather than the previous ones.
                _metricModuleDict.Clear();
                List<MetricModule> metricsModuleList = JsonConvert.DeserializeObject<List<MetricModule>>(strMetrics);
                foreach (var metricModule in metricsModuleList)
                {
                    if (IsInvalidMetricModule(metricModule))
                    {
                        continue;
                    }
                    if (metricModule.iscollect == false)
                    {
                        continue;
                    }
                    // TryAdd keeps the first of any duplicate uploadmetricname and skips the later
                    // ones.
                    _metricModuleDict.TryAdd(metricModule.uploadmetricname, metricModule);
                }

                if (_metricModuleDict.Count == 0)
                {
                    return false;
                }

                _bIsUploadRightNow = false;
                // uploadinterval selects the schedule. A positive number of minutes restarts the
                // timer with that interval, and 0 switches to per-sample upload. A missing,
                // negative or non-integer value falls through to the one-minute default below.
                // With 0, the timer is neither started nor restarted here.
                if (jsonObj.ContainsKey("uploadinterval"))
                {
                    string strInter = jsonObj["uploadinterval"].ToString();
                    int nInterval = -1;
                    if (int.TryParse(strInter, out nInterval))
                    {
                        if (nInterval > 0)
                        {
                            StartUploadTimer(nInterval);
                            return true;
                        }
                        else if (nInterval == 0)
                        {
                            _bIsUploadRightNow = true;
                            return true;
                        }
                    }
                }
                StartUploadTimer();
            }
            catch (Exception e)
            {
                LogHelper.Error("CustomModuleInfo parse failed, message=" + e.Message);
                return false;
            }
            return true;

        }

        private bool IsInvalidMetricModule(MetricModule module)
        {
            if (null == module)
            {
                return true;
            }

            if (string.IsNullOrEmpty(module.uploadmetricname))
            {
                return true;
            }

            // Only type 0 (count) and type 1 (histogram) have a conversion in CreateCustomMetrics.
            if ((module.type > 1 || module.type < 0))
            {
                return true;
            }

            return false;
        }

        //增加指标上报队列数据
        public void AddMetrics(object obj)
        {
            if (obj == null)
            {
                return;
            }

            lock (_metricLocker)
            {
                _logMetricsList.Add(obj);
            }
        }

        /// <summary>
        /// Checks one JSON sample against the definition whose uploadmetricname equals moduleName,
        /// then records its value. Returns false only when no such definition exists; rejected
        /// samples and exceptions are logged and still return true. For type 1 the metrickeyname
        /// field must be present. Every configured label must be present and non-empty. A sample
        /// that deserializes to null skips these checks and lands in the plain moduleName series.
        /// </summary>
        public bool ParseMetricData(string moduleName, string data)
        {
            try
            {
                if (_metricModuleDict.ContainsKey(moduleName))
                {
                    if (_metricModuleDict[moduleName].iscollect == false)
                    {
                        return true;
                    }
                    string metricName = _metricModuleDict[moduleName].metrickeyname;
                    int type = _metricModuleDict[moduleName].type;
                    if(string.IsNullOrEmpty(metricName) && type == 1)
                    {
                        LogHelper.Error("modulename = " + moduleName + ", metricName is error");
                        return true;
                    }
                    var labels = _metricModuleDict[moduleName].labels;

                    Dictionary<string, object> dictData = JsonConvert.DeserializeObject<Dictionary<string, object>>(data);
                    
                    if ((type == 1) && dictData != null &&  !dictData.ContainsKey(metricName))
                    {
                        LogHelper.Error("modulename = " + moduleName + ", data illegal , data = " + data);
                        return true;
                    }

                    if (labels != null && labels.Count > 0)
                    {
                        if(null != dictData)
                        {
                            foreach (string label in labels)
                            {

                                if (!dictData.ContainsKey(label))
                                {
                                    LogHelper.Error("modulename = " + moduleName + ", data illegal , data = " + data);
                                    return true;
                                }
                            }
                        }
                    }

                    long lClickData = 0;
                    // Convert.ToInt64 throws on a non-numeric value, which the catch below
                    // handles. Example: a type 0 sample without the field records 1; a type 1
                    // sample {"cost":250} with metrickeyname cost records 250.
                    if (dictData != null && !string.IsNullOrEmpty(metricName) && dictData.ContainsKey(metricName))
                    {
                        lClickData = Convert.ToInt64(dictData[metricName]);
                    }
                    else if (type == 0)
                    {
                        lClickData = 1;
                    }


                    // The series key is the module name followed by each label value in the
                    // configured label order. Example: module open with labels [page, btn] and
                    // sample {"page":"home","btn":"ok"} gives key open_home_ok. Samples with equal
                    // label values therefore accumulate together.
                    string key = moduleName;
                    Dictionary<string, string> dicKey = new Dictionary<string, string>();

                    if (labels != null && labels.Count > 0)
                    {
                        if(null != dictData)
                        {
                            foreach (string label in labels)
                            {
                                // Presence was checked above, so the indexer cannot throw here. A
                                // JSON null value gives a null string and the sample is rejected.
                                string strData = dictData[label]?.ToString();
                                if (string.IsNullOrEmpty(strData))
                                {
                                    LogHelper.Error("modulename = " + moduleName + ", data illegal , data = " + data);
                                    return true;
                                }
                                key = key + "_" + strData;
                                dicKey.TryAdd(label, strData);
                            }
                        }
                    }

                    AddCustomData(moduleName, key, lClickData, dicKey);
                    // Wait() blocks the caller until conversion and upload finish.
                    if (_bIsUploadRightNow)
                    {
                        CreateCustomMetrics();
                        UploadMetrics().Wait();
                    }
                      
                }
                else
                {
                    LogHelper.Error("moduleName not found, moduleName=" + moduleName);
                    return false;
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("MetricData parse failed, MetricData=" + data + ", error message=" + e.ToString());
            }
            return true;
        }

        /// <summary>
        /// Appends lData to series strKey under module, creating the module and the series on first
        /// use. The label dictionary is stored only with the first sample of a series; later
        /// samples share the key and so carry the same label values.
        /// </summary>
        private void AddCustomData(string module, string strKey, long lData, Dictionary<string, string> dictLabel)
        {
            lock (_locker)
            {
                if (!_customMetricDict.ContainsKey(module))
                {
                    MetricKey metricKey = new MetricKey();
                    _customMetricDict.TryAdd(module, metricKey);
                }

                if (!_customMetricDict[module].MetricKeys.ContainsKey(strKey))
                {
                    MetricVal metricVal = new MetricVal();
                    metricVal.metricLabels = dictLabel;
                    // The (int) cast keeps only the low 32 bits, so values outside the int range
                    // wrap.
                    metricVal.lListVals.Add((int)lData);
                    _customMetricDict[module].MetricKeys.Add(strKey, metricVal);
                }
                else
                {
                    _customMetricDict[module].MetricKeys[strKey].lListVals.Add((int)lData);
                }
            }
            
        }


        //创建需要上传的数据列表
        private void CreateCustomMetrics()
        {
            // Converts every pending series into upload records, then empties the pending data. A
            // series whose module no longer has a definition, for example after a config reload
            // removed it, produces nothing and is dropped by the final Clear.
            lock (_locker)
            {
                try
                {
                    foreach (var dictItem in _customMetricDict)
                    {
                        string key = dictItem.Key;

                        if (_metricModuleDict.ContainsKey(key))
                        {
                            int type = _metricModuleDict[key].type;

                            if (0 == type)
                            {
                                foreach (var metricVal in dictItem.Value.MetricKeys)
                                {
                                    CountMetric countMetric = new CountMetric() { type = 0, name = _metricModuleDict[key].uploadmetricname };


                                    // count receives the total of the values and sum receives how
                                    // many values were recorded. Example: values 3 and 5 give
                                    // count 8 and sum 2.
                                    int sum = 0;
                                    foreach (int value in metricVal.Value.lListVals)
                                    {
                                        sum = sum + value;
                                    }
                                    countMetric.count = (uint)sum;
                                    countMetric.sum = metricVal.Value.lListVals.Count;


                                    countMetric.label.TryAdd("app_id", _strAppid);
                                    countMetric.label.TryAdd("a_ver_app", _productVersion);
                                    foreach (var label in metricVal.Value.metricLabels)
                                    {
                                        countMetric.label.TryAdd(label.Key, label.Value);
                                    }

                                    AddMetrics(countMetric);

                                }

                            }
                            else if (1 == type)
                            {
                                foreach (var metricVal in dictItem.Value.MetricKeys)
                                {
                                    BucketsMetric bucketsMetric = new BucketsMetric() { type = 1, name = _metricModuleDict[key].uploadmetricname };
                                    // counts gets one more slot than bucket; the extra last slot
                                    // takes values at or above the highest bound, as
                                    // UpDateHistogram expects. Three bounds give four zeroed
                                    // counts. Only the histogram counts are filled, and the
                                    // record's own count and sum stay 0.
                                    bucketsMetric.histogram.bucket.AddRange(_metricModuleDict[key].histogram);
                                    int count = bucketsMetric.histogram.bucket.Count;
                                    for (int i = 0; i <= count; i++)
                                        bucketsMetric.histogram.counts.Add(0);
                                    bucketsMetric.count = 0;
                                    bucketsMetric.sum = 0;

                                    bucketsMetric.label.TryAdd("app_id", _strAppid);
                                    bucketsMetric.label.TryAdd("a_ver_app", _productVersion);
                                    foreach (var label in metricVal.Value.metricLabels)
                                    {
                                        bucketsMetric.label.TryAdd(label.Key, label.Value);
                                    }
 
                                    foreach (int value in metricVal.Value.lListVals)
                                    {
                                        bucketsMetric.UpDateHistogram(value);
                                    }

                                    AddMetrics(bucketsMetric);

                                }
                            }


                        }
             
                    }

                    // Reached only if the loop completes; after an exception the pending data
                    // stays for the next call.
                    _customMetricDict.Clear();
                }
                catch (Exception e)
                {
                    LogHelper.Error("CreateCustomMetrics failed, message=" + e.Message);
                }

            }
        }


        //定时上报事件
        private async void UploadCustomMetricsEvent(Object source, ElapsedEventArgs e)
        {
            CreateCustomMetrics();
            await UploadMetrics();
        }



        //定时更新配置事件
        private async void DownloadCustomConfigEvent(Object source, ElapsedEventArgs e)
        {
            await DownloadCustomConfig();
        }

        /// <summary>
        /// Drains _logMetricsList into encoded batches while holding _metricLocker, then uploads
        /// them after releasing the lock. await cannot appear inside a lock block, and releasing
        /// the lock first keeps AddMetrics callers from waiting on network I/O.
        /// </summary>
        private async Task UploadMetrics()
        {
            List<string> listMetrics = new List<string>();
            lock (_metricLocker)
            {
                if (_logMetricsList.Count <= 0)
                {
                    return;
                }

                if (_logMetricsList.Count <= 100)   //100条发一次
                {
                    string unencrypted = JsonConvert.SerializeObject(_logMetricsList);
                   
                    string encrypted = APMReport.EncodeSendData(unencrypted, _strAppid);
                    // A batch whose encoding comes back empty is dropped, not retried.
                    if (string.Empty != encrypted)
                    {
                        listMetrics.Add(encrypted);
                    }
                }
                else    //超100条 100条发一次
                {
                    List<object> list = new List<object>();
                    for (int i = 0; i < _logMetricsList.Count; i++)
                    {
                        list.Add(_logMetricsList[i]);
                        // Flushes after every 100th item and at the last item. Example: 250 items
                        // flush at i = 99, 199 and 249, giving batches of 100, 100 and 50.
                        if (i % 100 == 99 || i == _logMetricsList.Count - 1)
                        {
                            string unencrypted = JsonConvert.SerializeObject(list);
                            //put数据上传
                            string encrypted = APMReport.EncodeSendData(unencrypted, _strAppid);
                            if (string.Empty != encrypted)
                            {
                                listMetrics.Add(encrypted);
                            }

                            list.Clear();
                        }
                    }
                }
                // The list is cleared whether or not each batch encoded, so no item is sent twice.
                _logMetricsList.Clear();
            }

            // Batches are uploaded one at a time, in order, each awaited before the next.
            foreach (var strMetric in listMetrics)
            {
                LogHelper.Info("自定义指标上传");
                await APMReport.UploadMetrics(strMetric);
            }
        }

    }
}
