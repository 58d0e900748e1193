/*
 * Wraps one static PerformanceService for the program. Constructing a Performance stores machine
 * details as extra report data: screen count, LAN and WAN addresses, and Windows version. RunAsync
 * then starts the service's named-pipe server.
 */
using System;
using SolneZo.Service;
using PInvoke;
using elnevik.src.Comm;
using ScreenHelper;

namespace SolneZo.Performance
{
    public partial class Performance
    {
        private static Global Tools { get; set; }

        public Performance()
        {
            CollectExtensions();
        }

        /// <summary>
        /// Static field initializers run before any instance constructor, so this service, and its
        /// native APM setup, already exists when the constructor's CollectExtensions writes into
        /// it.
        /// </summary>
        private static PerformanceService Service = new PerformanceService();
        public async System.Threading.Tasks.Task RunAsync()
        {
            // Completes only after the Thrift server stops serving or fails, since the service
            // awaits ServeAsync and logs any exception.
            await Service.InitPerfmanceServiceAsync();
        }

        //收集本机信息，作为附加数据写入每份报告；取不到的信息记录日志后跳过
        private void CollectExtensions()
        {
            AddExtension("ScreenCount", () => Screen.ScreensCount.ToString());
            AddExtension("LanIp", Global.GetLanIp);
            AddExtension("WanIp", Global.GetWanIp);
            AddExtension("WinVersion", () => OsHelper.GetWindowVersion().ToString());
        }

        private void AddExtension(string keyName, Func<string> getValue)
        {
            try
            {
                var value = getValue();
                if (string.IsNullOrEmpty(value))
                {
                    LogHelper.Info($"CollectExtensions {keyName} is empty");
                    return;
                }
                // Goes only into the service's stored extra data, so the value reaches reports
                // whose report data is initialised after this call.
                Service.AddAdditionalDataEx(keyName, value);
            }
            catch (Exception e)
            {
                LogHelper.Info($"CollectExtensions {keyName} failed: {e.Message}");
            }
        }

    }
}
