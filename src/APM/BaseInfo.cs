/*
 * JSON shape of the device and app description that GenBaseInfo fills and passes to the native
 * SetClientInfo call.
 */
namespace elnevik.src.APM
{
    class BaseInfo
    {
        public string app_id { get; set; } = "";

        public string d_uuid { get; set; } = "";

        public string a_bundle_id { get; set; } = "";

        public string a_ver_app { get; set; } = "1.0.0"; //app版本号 

        public string d_os { get; set; } = "windows";

        public string d_model { get; set; } = "";

        public string d_ver { get; set; } = "";
    }
}
