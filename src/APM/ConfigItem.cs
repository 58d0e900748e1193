/*
 * Plain classes that Newtonsoft.Json fills from the APM server's threshold-config and
 * switch-config responses, plus shapes for log entries and a client login record.
 */
using System.Collections.Generic;

namespace elnevik.src.APM
{
    public class APMConfigItem
    {
        public string upinterval { get; set; }//基础信息上报间隔(单位:秒)
    }
    public class ApmResConfig
    {
        public string module { get; set; }
        /// <summary>
        /// Holds a JSON document as text; for the base module it is parsed a second time into
        /// APMConfigItem.
        /// </summary>
        public string config { get; set; }
    }

    public class ApmResSubData
    {
        public string pub_key_id { get; set; }
        public string pub_key { get; set; }
        public List<ApmResConfig> configs = new();
    }

    public class ApmResData
    {
        public int status_code { get; set; }
        public string status_msg { get; set; }
        public ApmResSubData data = new();
    }

    public class ApmSwitchSubData //APM开关
    {
        /// <summary>
        /// The -1 defaults keep Switch from reading as 1 when the field is absent, so a response
        /// without it leaves SetSwitch doing nothing.
        /// </summary>
        public int Switch { get; set; } = -1;       //Switch为1开启所有功能，为0则关闭所有的功能
        public int gather_switch { get; set; } = -1;//bit1，性能数据采集开关(仅支持进程内使用)
        public int up_switch { get; set; } = -1; //bit1表示：数据的上传开关
    }

    public class ApmSwitchData
    {
        public int status_code { get; set; }
        public string status_msg { get; set; }
        public ApmSwitchSubData data = new();
    }

    public class ApmLogInfoItem
    {
        public string index { get; set; }
        public List<Dictionary<string, object>> msg { get; set; } = new();
    }

    //业务日志----客户端登录
    public class ClientBaseInfo
    {
        public string appId { get; set; }
        public string userId { get; set; }
        public string userName { get; set; }
        public string productVersion { get; set; }
    }
}
