/*
 * Binds the native APMSDK library through P/Invoke and reports what it produces over HTTP. Every
 * string parameter uses UTF8Marshaler, so text crosses the boundary as NUL-terminated UTF-8.
 * APMReport supplies the three callbacks that APMInit registers. The native side hands back
 * finished error-log and performance payloads, which are POSTed to URLs derived from
 * SOLNEZO_APM_URL, and its log lines are forwarded to LogHelper. EncodeSendData asks
 * BuildPerformanceData for an encoded payload, growing the buffer once if it is too small, and
 * UploadMetrics posts such text. BucketsMetric and CountMetric hold labelled metric values, with
 * BucketsMetric filling its histogram one sample at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using elnevik.src.Comm;

namespace elnevik.src.APM
{
    /// <summary>
    /// Converts between managed strings and NUL-terminated UTF-8 buffers wherever a signature names
    /// it with MarshalTypeRef.
    /// </summary>
    public class UTF8Marshaler : ICustomMarshaler
    {
        /// <summary>
        /// A single shared instance is handed out for every parameter, so the marshaler keeps no
        /// per-call state.
        /// </summary>
        static UTF8Marshaler instance = new UTF8Marshaler();

        public void CleanUpManagedData(object managedObj) { }

        /// <summary>
        /// Releases buffers with FreeHGlobal, which pairs with the AllocHGlobal in
        /// MarshalManagedToNative.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        /// <summary>
        /// Returns -1 because the native data is a pointer to a variable-length string, not a
        /// fixed-size value.
        /// </summary>
        public int GetNativeDataSize()
        {
            return -1;
        }

        /// <summary>
        /// Null maps to a null pointer and any non-string throws. A string becomes a fresh
        /// unmanaged buffer that the runtime later passes to CleanUpNativeData.
        /// </summary>
        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;
            if (!(managedObj is string))
                throw new InvalidOperationException();

            byte[] utf8Bytes = Encoding.UTF8.GetBytes(managedObj as string);
            // One extra byte holds the terminator, so "é" (two UTF-8 bytes) needs three bytes.
            IntPtr nativeData = Marshal.AllocHGlobal(utf8Bytes.Length + 1);
            Marshal.Copy(utf8Bytes, 0, nativeData, utf8Bytes.Length);
            Marshal.WriteByte(nativeData, utf8Bytes.Length, 0);  // 添加空结尾
            return nativeData;
        }

        /// <summary>
        /// Reads byte by byte until the first zero and decodes those bytes as UTF-8, so the native
        /// string must be NUL-terminated.
        /// </summary>
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;

            // 读取直到遇到空字符
            List<byte> utf8Bytes = new List<byte>();
            for (int i = 0; ; i++)
            {
                byte b = Marshal.ReadByte(pNativeData, i);
                if (b == 0)
                    break;
                utf8Bytes.Add(b);
            }

            // 将字节数组转换为UTF-8字符串
            return Encoding.UTF8.GetString(utf8Bytes.ToArray(), 0, utf8Bytes.Count);
        }

        /// <summary>
        /// The runtime calls this to obtain the marshaler. The cookie is not consulted, so every
        /// use shares the same instance.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return instance;
        }
    }

    //APM SDK 原生库的 P/Invoke 声明，字符串统一按 UTF-8 传递
    public class APMDllImport
    {
        private const string DllName = "APMSDK";

        /// <summary>
        /// Native code calls these delegates with the Cdecl convention. A delegate passed to
        /// APMInit must stay referenced from managed code for as long as the library may call it,
        /// or the garbage collector can reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LogFuncCallbackDelegate([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string logInfo, int level);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PostErrorLogFunc([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string message, int msgLength,
                                              [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string url, int urlLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PostPerformanceFunc([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string message, int msgLength,
                                                 [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string url, int urlLength);

        //初始化，注册异常日志、性能数据、日志三个回调
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int APMInit(PostErrorLogFunc postErrorLogFunc, PostPerformanceFunc postPerformanceFunc, LogFuncCallbackDelegate logFunc);

        /// <summary>
        /// Returns a status code in which 0 means success, as the wrapper in APMReport treats it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetUserInfo([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string appId,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string userID,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string userName,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string userAccount);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetUserInfoEx([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string appId,
                                               [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string userInfo);

        //生成性能数据上报内容，缓冲区不足时返回-2，nLen 为需要的长度
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BuildPerformanceData([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string appId,
                                                      [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string data,
                                                      IntPtr buffer, ref int nLen);

        //设置客户端基础信息并生成基础信息上报内容
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetClientInfo([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string clientInfo,
                                               IntPtr buffer, ref int nLen);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetReportSwitch([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string switchJson);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetReportConfig([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string configJson);

        /// <summary>
        /// Returns a raw pointer to the version text, which the caller must convert itself because
        /// no marshaler is applied.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetSDKVersion();

        //添加异常日志，生成后通过 PostErrorLogFunc 回调上报
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddErrorLog([MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string appId,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string modulename,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string logType,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string bussiness,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string subname,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string errCode,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string data,
                                             [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(UTF8Marshaler))] string extData);
    }

    /// <summary>
    /// Each sample is counted once in count, added to sum and placed in one histogram bucket.
    /// </summary>
    public class BucketsMetric
    {
        public string name { get; set; } = "";
        public uint type { get; set; }
        public uint count { get; set; }
        public double sum { get; set; }

        public Dictionary<string, string> label = new();
        public Histogram histogram { get; set; } = new();

        /// <summary>
        /// Binary search over the ascending bucket bounds. With bounds [10,20,50], the value 15
        /// goes to index 1, 5 and 10 go to index 0, and 60 falls past the end into the last counts
        /// entry.
        /// </summary>
        public void UpDateHistogram(int nUsage)
        {
            int start = 0;
            int end = histogram.bucket.Count - 1;
            while (start <= end)
            {
                int mid = start + (end - start) / 2;
                // A value belongs to bucket mid when it is at most that bound and greater than the
                // bound before it. Index 0 is never matched here and is reached through the end <
                // 0 case below.
                if (nUsage <= histogram.bucket[mid] && mid > 0 && nUsage > histogram.bucket[mid - 1])
                {
                    histogram.counts[mid]++;
                    break;
                }
                else if (nUsage > histogram.bucket[mid])
                {
                    start = mid + 1;
                }
                else
                {
                    end = mid - 1;
                }
            }
            // When the search ends without a match, start past the last bound means the value
            // exceeds every bound, and end below zero means it is at or below the first bound.
            if (start >= histogram.bucket.Count)
            {
                histogram.counts[histogram.counts.Count - 1]++;
            }
            else if (end < 0)
            {
                histogram.counts[0]++;
            }
            sum += nUsage;
            count++;
        }
    }

    public class CountMetric
    {
        public string name { get; set; } = "";
        public uint type { get; set; }
        public uint count { get; set; }
        public double sum { get; set; }
        public Dictionary<string, string> label = new();
        /// <summary>
        /// Has no initializer, so it stays null until assigned, unlike BucketsMetric, which always
        /// starts with an empty Histogram.
        /// </summary>
        public Histogram histogram { get; set; }
    }

    class APMReport
    {
        /// <summary>
        /// Calls the native function and logs a non-zero result instead of throwing, so callers
        /// never see the failure code.
        /// </summary>
        public static void SetUserInfo(string appId, string userID, string userName, string userAccount)
        {
            int ret = APMDllImport.SetUserInfo(appId, userID, userName, userAccount);
            if (ret != 0)
            {
                LogHelper.Error(String.Format("SetUserInfo Error：{0}", ret));
            }
        }

        /// <summary>
        /// Matches PostErrorLogFunc. The message is posted as raw UTF-8 bytes to _postErrorUrl.
        /// Because the method is async void, the native caller gets control back at the first
        /// await, and every exception is caught and logged because none can reach a caller.
        /// </summary>
        public static async void OnPostErrorLogNotify(string message, int msgLength, string url, int urlLength)
        {
            try
            {
                byte[] datas = Encoding.UTF8.GetBytes(message);
                using HttpContent content = new ByteArrayContent(datas);
                var responseMessage = await HttpHelper.GetClient().PostAsync(_postErrorUrl, content);
                if (!responseMessage.IsSuccessStatusCode)
                {
                    LogHelper.Error(String.Format("异常信息上报失败：{0} {1}", responseMessage.StatusCode, await responseMessage.Content.ReadAsStringAsync()));
                }
                else
                {
                    LogHelper.Info("异常信息上报成功");
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("异常信息上报异常：" + e.ToString());
            }
        }

        /// <summary>
        /// The same flow as OnPostErrorLogNotify, except the performance payload is posted to
        /// _postPerfUrl.
        /// </summary>
        public static async void OnPostPerformanceNotify(string message, int msgLength, string url, int urlLength)
        {
            try
            {
                byte[] datas = Encoding.UTF8.GetBytes(message);
                using HttpContent content = new ByteArrayContent(datas);
                var responseMessage = await HttpHelper.GetClient().PostAsync(_postPerfUrl, content);
                if (!responseMessage.IsSuccessStatusCode)
                {
                    LogHelper.Error(String.Format("性能信息上报失败：{0} {1}", responseMessage.StatusCode, await responseMessage.Content.ReadAsStringAsync()));
                }
                else
                {
                    LogHelper.Info("性能信息上报成功");
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("异常信息上报异常：" + e.ToString());
            }
        }

        /// <summary>
        /// Casts the native integer level to APMLogLevel and routes the text to the LogHelper
        /// method of the same severity.
        /// </summary>
        public static void LogFuncCallback(string logInfo, int level)
        {
            switch ((APMLogLevel)level)
            {
                case APMLogLevel.LOG_DEBUG:
                    LogHelper.Debug(logInfo);
                    break;
                case APMLogLevel.LOG_INFO:
                    LogHelper.Info(logInfo);
                    break;
                case APMLogLevel.LOG_WARN:
                    LogHelper.Warn(logInfo);
                    break;
                case APMLogLevel.LOG_ERROR:
                    LogHelper.Error(logInfo);
                    break;
                case APMLogLevel.LOG_FATAL:
                    LogHelper.Fatal(logInfo);
                    break;
                // A level outside the known values is still logged at Info, so no native message
                // is dropped.
                default:
                    LogHelper.Info(logInfo);
                    break;
            }

        }

        /// <summary>
        /// Base URL of the APM service. It can be overridden by SOLNEZO_APM_URL and must end with
        /// '/' because endpoint names are appended directly.
        /// </summary>
        private static string _apmUrl = Environment.GetEnvironmentVariable("SOLNEZO_APM_URL") ?? "https://apm.example/apm/v1/";
        /// <summary>
        /// Static initializers run in textual order, so _apmUrl must stay declared above these two
        /// fields or they would be built from null.
        /// </summary>
        private static string _postErrorUrl = _apmUrl + "error_log";
        private static string _postPerfUrl = _apmUrl + "perf_metric";

        /// <summary>
        /// Returns the native-encoded performance payload for strData, or an empty string on empty
        /// input, a failing native call or an exception.
        /// </summary>
        public static string EncodeSendData(string strData, string strAppId)
        {
            try
            {
                string encodedData = string.Empty;
                if (string.IsNullOrEmpty(strData))
                {
                    return encodedData;
                }

                // The first buffer is sized to the input's character count. If the native side
                // needs more, it returns -2 and writes the required size into iBufferLen.
                int iBufferLen = strData.Length;
                IntPtr pBuffer = Marshal.AllocHGlobal(iBufferLen);
                int result = APMDllImport.BuildPerformanceData(strAppId, strData, pBuffer, ref iBufferLen);
                if (result == 0)
                {
                    // Reads exactly iBufferLen bytes as ANSI text from the buffer the native call
                    // filled.
                    encodedData = Marshal.PtrToStringAnsi(pBuffer, iBufferLen);
                }
                else if (result == -2)
                {
                    // Retries once: with 100 input characters and a required 180 bytes, the first
                    // call fails with -2 and the second runs with a 180-byte buffer.
                    Marshal.FreeHGlobal(pBuffer);
                    pBuffer = Marshal.AllocHGlobal(iBufferLen);
                    result = APMDllImport.BuildPerformanceData(strAppId, strData, pBuffer, ref iBufferLen);
                    encodedData = Marshal.PtrToStringAnsi(pBuffer, iBufferLen);
                }
                else
                {
                    Console.WriteLine(String.Format("获取基础信息错误: {0}", result));
                }

                Marshal.FreeHGlobal(pBuffer);
                // A failed retry still leaves text in encodedData, so any non-zero final result
                // resets it to empty.
                if (result != 0)
                {
                    encodedData = string.Empty;
                }
                return encodedData;
            }
            catch (Exception e)
            {
                LogHelper.Error("EncodeSendData失败 " + e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Posts metric text to _postPerfUrl. Failures and exceptions are logged, and the returned
        /// Task never faults.
        /// </summary>
        public static async Task UploadMetrics(string strMetric)
        {
            using HttpContent content = new StringContent(strMetric);
            try
            {
                //post后收到反馈，反馈时间50ms左右，在实际时间的需要另外开启线程来post不然会出现卡顿现象
                var responseMessarge = await HttpHelper.GetClient().PostAsync(_postPerfUrl, content).ConfigureAwait(false);
                if (!responseMessarge.IsSuccessStatusCode)
                {
                    LogHelper.Error(String.Format("上传指标数据失败，code= {0}; content={1}", responseMessarge.StatusCode, await responseMessarge.Content.ReadAsStringAsync().ConfigureAwait(false)));
                }
                else
                {
                    LogHelper.Info("上传成功");
                }
            }
            catch (Exception e)
            {
                LogHelper.Error("上传基础信息异常，" + e.Message);
            }
        }

    }
}
