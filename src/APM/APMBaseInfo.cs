/*
 * Defines plain settings holders for the monitoring modules and a process-wide registry of
 * ProductInfo keyed by app id. Other modules read product and user details through the
 * APMBaseInfoMgr getters. Those getters return an empty string for an unregistered id, so entries
 * have to be added to _ProductInfos before any reader runs.
 */
using System.Collections.Generic;

namespace elnevik.src.APM
{
     /// <summary>
     /// Product and user details for one app id. APMHungMonitor copies these fields into the
     /// info.txt written beside each dump.
     /// </summary>
     public class ProductInfo
     {
        public string _AppId { get; set; }
        public string _ProductName { get; set; }
        public string _ProductVersion { get; set; }
        public string _ProductBuild { get; set; }
        public string _ProcessName { get; set; }
        public string _UserId { get; set; }
        public string _UserName { get; set; }
     }
      public class BaseMetricInfo
     {

        /// <summary>
        /// Both ids start at -1 until a caller assigns them.
        /// </summary>
        public int currentProcessId { get; set; } = -1;

        public int mainThreadId { get; set; } = -1;

        public string app_id { get; set; }
        public string moduleName { get; set; }
     }


    public class LogUploadInfo
    {
        public string app_id { get; set; }

        public string moduleName { get; set; }
    }

    public class CustomMetricInfo
    {
        public string app_id { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is not null unless reassigned.
        /// </summary>
        public List<string> moduleList { get; set; } = new List<string>();
    }

    /// <summary>
    /// Read by APMHungMonitor. isUploadCaton turns on per-second UI delay sampling, and
    /// currentProcessId is the process that gets dumped on a hang. A dump is only made when app_id
    /// is registered in _ProductInfos.
    /// </summary>
    public class HungModuleInfo
    {
        public string app_id { get; set; }
        public string moduleName { get; set; }

        public int delayCheckWnd { get; set; }

        public int currentProcessId { get; set; }

        public bool isUploadCaton { get; set; }

    }

    public class EventCollector
    {
        public string app_id { get; set; }
        public string appName { get; set; }
    }

    public class MetricDataInfo
    {
        public string appId { get; set; }
        public string moduleName { get; set; }
        public string metricName { get; set; }
        public string data { get; set; }
    }


    public class APMBaseInfoMgr
    {
        //productInfo
        public static System.Collections.Concurrent.ConcurrentDictionary<string, ProductInfo> _ProductInfos { get; set; } = new System.Collections.Concurrent.ConcurrentDictionary<string, ProductInfo>();

        
        /// <summary>
        /// Each getter below has this shape: ContainsKey, then the indexer. It returns string.Empty
        /// when the id is absent, and the stored field, which may itself be null, when the id is
        /// present. A null id throws ArgumentNullException from the concurrent dictionary.
        /// </summary>
        public static string GetProcessNameByAppId(string strAppId)
        {
            string strProcessName = string.Empty;
            if(_ProductInfos.ContainsKey(strAppId))
            {
                strProcessName = _ProductInfos[strAppId]._ProcessName;
            }
            return strProcessName;
        }

        public static string GetProductVersionByAppId(string strAppId)
        {
            string strProductVersion = string.Empty;
            if (_ProductInfos.ContainsKey(strAppId))
            {
                strProductVersion = _ProductInfos[strAppId]._ProductVersion;
            }
            return strProductVersion;
        }

        public static string GetProductBuildByAppId(string strAppId)
        {
            string strProductBuild = string.Empty;
            if (_ProductInfos.ContainsKey(strAppId))
            {
                strProductBuild = _ProductInfos[strAppId]._ProductBuild;
            }
            return strProductBuild;
        }

        public static string GetProductNameByAppId(string strAppId)
        {
            string strProductName = string.Empty;
            if (_ProductInfos.ContainsKey(strAppId))
            {
                strProductName = _ProductInfos[strAppId]._ProductName;
            }
            return strProductName;
        }

        public static string GetUserIdByAppid(string strAppId)
        {
            string strUserId = string.Empty;
            if (_ProductInfos.ContainsKey(strAppId))
            {
                strUserId = _ProductInfos[strAppId]._UserId;
            }
            return strUserId;
        }

        public static string GetUserNameByAppid(string strAppId)
        {
            string strUserName = string.Empty;
            if (_ProductInfos.ContainsKey(strAppId))
            {
                strUserName = _ProductInfos[strAppId]._UserName;
            }
            return strUserName;
        }



    }

}
