/*
 * Builds a crash report for an application from today's Windows Application event log and uploads
 * it as one trace line. GetEventLog finds the newest Error entry that mentions the configured
 * appName. UploadEventLog uses a fixed message when none is found, flattens the text, and wraps it
 * in a JSON span sent through APMReport.UploadTraceLog.
 */
using elnevik.src.Comm;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace elnevik.src.APM
{

    public class APMEventCollectorModule
    {
        EventCollector _collector { get; set; } = new EventCollector();

        public APMEventCollectorModule(EventCollector eventCollector)
        {
            _collector = eventCollector;
        }

        public string GetEventLog()
        {
            // Both values are required; an empty appName would otherwise match every message
            // through Contains.
            if(string.IsNullOrEmpty(_collector.app_id) || string.IsNullOrEmpty(_collector.appName))
            {
                LogHelper.Info("empty info");
                return string.Empty;
            }
            try
            {
                using System.Diagnostics.EventLog siteLog = new System.Diagnostics.EventLog();
                siteLog.Log = "Application";

                var entries = siteLog.Entries;
                // Walks from newest to oldest and stops at the first entry not written today, so
                // only today's entries are searched. If the newest entry is older than today, the
                // result is empty immediately.
                for(int i = entries.Count - 1; i >= 0; i--)
                {
                    var entry = entries[i];
                    if (entry.TimeWritten.Date != DateTime.Today)
                    {
                        LogHelper.Info("date info error");
                        return string.Empty;
                    }

                    // Returns the newest matching Error entry as labelled lines. These hold the
                    // user id and name from APMBaseInfoMgr, plus the entry's user, machine, type,
                    // generation date and time, source and message.
                    if (entry.Message.Contains(_collector.appName) && entry.EntryType == System.Diagnostics.EventLogEntryType.Error)
                    {
                        return "系统信息" + "\r\nUserId: " +
                                            APMBaseInfoMgr.GetUserIdByAppid(_collector.app_id) + "\r\nUserName: " +
                                            APMBaseInfoMgr.GetUserNameByAppid(_collector.app_id) + "\r\n" +
                                            "用户: " +
                                            entry.UserName +
                                            "\r\n" + "计算机: " + entry.MachineName +
                                            "\r\n" + "类型: " + entry.EntryType.ToString() +
                                            "\r\n" + "日期: " + entry.TimeGenerated.ToLongDateString() +
                                            "\r\n" + "时间：" + entry.TimeGenerated.ToLongTimeString() +
                                            "\r\n" + "来源: " + entry.Source +
                                            "\r\n" + "Message: " + entry.Message +
                                            "\r\n\r\n" + "\r\n";
                    }
                }
                return string.Empty;

            }
            catch (Exception e)
            {
                LogHelper.Error("GetEventLog error appId = " + _collector.app_id + " appName=" + _collector.appName  + ", error message=" + e.ToString());
                return string.Empty;
            }
        }

        public async Task UploadEventLog()
        {
            string strEventLog = GetEventLog();
            if (string.IsNullOrEmpty(strEventLog))
            {
                strEventLog = @"程序非正常退出，但是事件管理器未获取到异常日志。";

            }

            // The CRLF pair is replaced before lone CR and LF so that it becomes one dash, not
            // two. Example: a:b\r\nc becomes a_b-c.
            strEventLog = strEventLog.Replace("\r\n", "-");
            strEventLog = strEventLog.Replace("\r", "-");
            strEventLog = strEventLog.Replace("\n", "-");
            strEventLog = strEventLog.Replace(":", "_");
            strEventLog = strEventLog.Replace(";", "_");
            strEventLog = strEventLog.Replace("\\", "/");

            string traceid = "199991541639381010733wy5mckcg231";

            DateTime dtNow = DateTime.Now;
            string dateTime = dtNow.ToString("[yyyy-MM-dd HH:mmm:ss.fff]");

            // output_0 holds the flattened log as a JSON string literal; JsonConvert.ToString adds
            // the quotes and escapes. filever and user_id come from APMBaseInfoMgr and are empty
            // for an unregistered app id.
            string data = dateTime + " [TRACE] [" + traceid + "] [ixlera-hevo-client] [HevoCrashByHevoHelper] [" +
                "{\"code\":\"1\",\"filever\":\"" + APMBaseInfoMgr.GetProductVersionByAppId(_collector.app_id) + "\",\"flags\":\"1\",\"kind\":\"CLIENT\",\"message\":\"\",\"name\":\"\",\"output_0\":[" +
                JsonConvert.ToString(strEventLog) + "],\"parent_span_id\":\"\",\"result\":\"N\",\"rt\":\"0\",\"span_id\":\"0\",\"subname\":\"0.00\",\"user_id\":\"" + APMBaseInfoMgr.GetUserIdByAppid(_collector.app_id)
                + "\",\"ver\":\"1.1\"}]\n";
            await APMReport.UploadTraceLog(data);

        }
    }

}
