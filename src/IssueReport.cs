using elnevik.src.APM;
using elnevik.src.Comm;
using MihaZupan;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace SolneZo.src
{
    public class IssueReport  
    {
        private Object locker { get; set; }
        public ReportData reportData { get; set; }

        public PerformanceDataCollector performanceCollector { get; set; }

        public string reportCollectDir { get; set; }

        public Uri reportUploadUrl { get; set; }

        public Stopwatch stopwatch { get; set; }

        public APMAssemblesMgr _assemblesMgr { get; set; }
        private System.Timers.Timer PerfUpload { get; } = new System.Timers.Timer();

        public bool _bReportAPM { get; set; }

        public IssueReport(bool reportAPM = false)
        {
            locker = new Object();
            reportData = new ReportData();
            _assemblesMgr = new APMAssemblesMgr();
            stopwatch = new Stopwatch();
            stopwatch.Start();
            performanceCollector = new PerformanceDataCollector();

            _bReportAPM = reportAPM;

            if (!_bReportAPM)
            {
                reportCollectDir = AppDomain.CurrentDomain.BaseDirectory
                                   + @"data" + reportData.processName
                                   + @"/" + reportData.monitorSession + @"/";

                Global.EnsureDirectoryExist(reportCollectDir);
            }
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            PerfUpload.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                if (_bReportAPM == false)
                {
                    UploadIssue();
                }
                reportData.Clear();

                _ = _assemblesMgr.GenBaseInfo();
            };
            PerfUpload.Interval = 12 * 3600 * 1000;
            PerfUpload.Start();
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Resume)
            {
                Task.Run(() =>
                {
                    Thread.Sleep(3000);

                    _ = _assemblesMgr.GenBaseInfo();
                });
            }
        }

        public void Stop(bool normalExit)
        {
            PerfUpload.Stop();
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
            UploadAssemblers();
            if (_bReportAPM)
            {
                return;
            }

            reportData.isAbnormalExit = normalExit ? 0 : 1;

            _assemblesMgr.GenBaseInfo().Wait();
            UploadIssue();
        }

        public void PerfUIDataUpdate(object sender, ProcessStatUpdateArgs e)
        {
            PerformanceProbeData perfData = new PerformanceProbeData
            {
                timeStamp = e.timeStamp,
                processCpuUsage = e.processCpuUsage,
                uiThreadCpuUsage = e.uiThreadCpuUsage,
                memUsage = e.memoryUsage,
                handleCount = e.handleCount,
                threadCount = e.threadCount,
                gdiCount = e.gdiCount,
                uiDelay = e.uiDelay,
                processStatus = e.processStatus
            };
            _assemblesMgr.CpuUsageUpdate(perfData.processCpuUsage);
            _assemblesMgr.MemoryUsageUpdate(perfData.memUsage);
            _assemblesMgr.GdiUsageUpdate(perfData.gdiCount);
            _assemblesMgr.ThreadUsageUpdate(perfData.threadCount);
            _assemblesMgr.HandleUsageUpdate(perfData.handleCount);
            if (_assemblesMgr.IsUpLoad())
            {
                UploadAssemblers();
            }

            if (_bReportAPM)
            {
                return;
            }

            reportData.performanceDatas.Add(perfData);

            performanceCollector.JudgeMonitorData(e, reportData, reportCollectDir);
        }

        public void GenerateReportSummary()
        {
            try
            {
                var et = stopwatch.Elapsed.ToString(@"dd\.hh\:mm\:ss");
                AddAdditionalData("appRunTime", et);
                Global.EnsureDirectoryExist(reportCollectDir);
                
                reportData.ReportTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                GenerateFuncLog();

                if (reportData.additionalData.ContainsKey("UserId"))
                {
                    reportData.userID = reportData.additionalData["UserId"];
                }
                if (reportData.additionalData.ContainsKey("UserName"))
                {
                    reportData.userName = reportData.additionalData["UserName"];
                }

                JsonSerializer ser = new JsonSerializer();
                using (StreamWriter sw = new StreamWriter(reportCollectDir + @"report.dat"))
                using (JsonWriter writer = new JsonTextWriter(sw))
                {
                    ser.Serialize(writer, reportData);
                }
            }
            catch (Exception ec)
            {

            }
        }

        public void GenerateFuncLog()
        {
            try
            {
                List<PerformanceLog> funcs = new List<PerformanceLog>();
                FuncLogStastics stblog = new FuncLogStastics();

                for (int i = reportData.logData2.Count - 1; i >= 0; i--)
                {
                    var it = reportData.logData2[i];
                    PerformanceLog datajson;
                    try
                    {
                        dynamic traceJson = JsonConvert.DeserializeObject(it.message);
                        datajson = JsonConvert.DeserializeObject<PerformanceLog>(((JObject)traceJson)["data"].ToString());
                    }
                    catch (Exception)
                    {
                        continue;//不是 JSON 或没有 data 的日志不参与统计
                    }
                    if (datajson.Key.Contains("Func"))
                    {
                        funcs.Add(datajson);
                        reportData.logData2.Remove(it);

                    }
                }
                if (funcs.Count() > 1)
                {
                    List<PerformanceLog> sortedItems = funcs.OrderBy(q => q.Timecost).ToList();
                    double avg = sortedItems.Average(q => q.Timecost);
                    int max = sortedItems.Max(q => q.Timecost);
                    List<PerformanceLog> maxitems = sortedItems.Where(q => q.Timecost == max).ToList();
                    int count = sortedItems.Count();
                    PerformanceLog miditem = new PerformanceLog();
                    int mid = count / 2;
                    if (mid < count)
                        miditem = sortedItems[mid];
                    List<PerformanceLog> miditems = sortedItems.Where(q => q.Timecost == miditem.Timecost).ToList();
                    stblog.FuncItems = sortedItems.OrderByDescending(q => q.Timecost).Take(20).ToList();
                    stblog.Avg = avg;
                    stblog.Max = new FuncItem()
                    {
                        Key = maxitems.FirstOrDefault().Key,
                        Value = max,
                        Count = maxitems.Count,
                    };
                    stblog.Count = count;
                    stblog.Mid = new FuncItem()
                    {
                        Key = miditem.Key,
                        Value = miditem.Timecost,
                        Count = miditems.Count,
                    };
                    reportData.funcLogStastics = stblog;
                }
            }
            catch (Exception)
            {


            }
        }

        private FileStream ZipCollectedData(string zipFileName)
        {
            try
            {
                ZipFile.CreateFromDirectory(reportCollectDir, zipFileName);
                return new FileStream(zipFileName, FileMode.Open, FileAccess.ReadWrite);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        public void UploadAssemblers()
        {
            lock (locker)
            {
                _assemblesMgr.UpLoadData();
            }
        }

        public void UploadIssue()
        {
            lock (locker)
            {
                Thread.Sleep(2000);
                GenerateReportSummary();   //实时上报

                string zipFileName = Path.GetTempPath() + Path.GetRandomFileName();
                using (FileStream zipFile = ZipCollectedData(zipFileName))
                {
                    if (zipFile != null)
                    {
                        string reportName = DateTime.Now.ToString("yyyy_MMdd_HHmmss") + "_" + reportData.monitorSession + ".report";
                        KeyValuePair<string, string>[] formItems = new[]
                        {
                            new KeyValuePair<string, string>("productName", reportData.productName),
                            new KeyValuePair<string, string>("productVersion", reportData.productVersion),
                            new KeyValuePair<string, string>("monitorSession", reportData.monitorSession),
                            new KeyValuePair<string, string>("monitorAppVersion",reportData.monitorAppVersion),
                            new KeyValuePair<string, string>("reportType", "performance")
                        };
                        UploadReport(reportUploadUrl, zipFile, reportName, formItems).Wait();
                    }
                    try
                    {
                        File.Delete(zipFileName);
                        Directory.Delete(reportCollectDir, true);
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
        }
        private static async Task UploadReport(Uri reportUploadUrl, Stream file, string fileName, KeyValuePair<string, string>[] keyValues)
        {
            HttpContent fileStreamContent = new StreamContent(file);
            fileStreamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "file", FileName = fileName };
            fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

            using (var client = new HttpClient())
            using (var formData = new MultipartFormDataContent())
            {
                foreach (var item in keyValues)
                {
                    formData.Add(new StringContent(item.Value), item.Key);
                }
                formData.Add(fileStreamContent);
                try
                {
                    LogHelper.Info(string.Format("send report, url={0}, form={1}", reportUploadUrl, string.Join(",", keyValues.Select(kvp => kvp.Key + "=" + kvp.Value))));

                    var response = await client.PostAsync(reportUploadUrl, formData);

                    string content = await response.Content.ReadAsStringAsync();
                    Console.WriteLine($"code={response.StatusCode}, content={content}");
                    LogHelper.Info(string.Format("send report result: code={0}, content={1}", response.StatusCode, content));
                }
                catch (System.Exception e)
                {
                    Console.WriteLine("http request exception occured: " + e.Message);
                    LogHelper.Error("send report err: " + e.Message);
                }
            }
            fileStreamContent.Dispose();
        }
        public void PostLog(string logRecord, long timeStamp)
        {
            LogItem logit = new LogItem { time = timeStamp, message = logRecord };
            reportData.logData2.Add(logit);
        }
        public void PostAction(string actionRecord, long timeStamp)
        {
            LogItem logit = new LogItem { time = timeStamp, message = actionRecord };
            reportData.actionData2.Add(logit);
        }
        public void NotifyEvent(String eventName, int timeStamp)
        {
        }
        public void AddAdditionalData(String keyName, string value)
        {
            try
            {
                reportData.additionalData[keyName] = value;
            }
            catch (Exception e)
            {

            }
        }
    }
}
