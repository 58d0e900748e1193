/*
 * Watches one window of a monitored process every second for slow responses and hangs. The
 * constructor starts the timer at once. On each tick, if isUploadCaton is set, it times a round
 * trip to _hCheckDelayWnd and tallies the delay into four ranges. When the system reports the
 * window hung, it writes a minidump and an info.txt of product details, zips them and uploads the
 * archive. Nothing is checked until _hCheckDelayWnd holds a non-zero handle.
 */
using SolneZo;
using SolneZo.src;
using elnevik.src.Comm;
using Newtonsoft.Json;
using PInvoke;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Timers;

namespace elnevik.src.APM
{

    /// <summary>
    /// Serialized to the info.txt beside each dump; CreateMiniDmp sets MonitorSession to empty
    /// every time.
    /// </summary>
    public class ClientUserInfo
    {
        public string UserID { get; set; } = string.Empty;
        public string ProductVersion { get; set; } = string.Empty;
        public string ProductName { get; set; } = string.Empty;
        public string ProductBuild { get; set; } = string.Empty;
        public string MonitorSession { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;
    }



    public class APMHungMonitor
    {
        public IntPtr _hCheckDelayWnd { get; set; } = IntPtr.Zero;
        public const User32.WindowMessage winMessageUIDelay = User32.WindowMessage.WM_USER + 100;
        public HungModuleInfo _hungModuleInfo { get; set; } = new HungModuleInfo();
        private string _dmpFile { get; set; }

        private Timer _HungCheckTimer { get; } = new Timer();
        private int _maxAutoDumpCount { get; set; } = 5;
        private int _nCatonCount1 { get; set; }
        private int _nCatonCount2 { get; set; }
        private int _nCatonCount3 { get; set; }
        private int _nCatonCount4 { get; set; }
        private int _nTotalCheckCount { get; set; }
        private int _autoDumpCount { get; set; }
        private long _lastAutoDumpTick { get; set; }

        private ClientUserInfo _clientInfo { get; set; } = new ClientUserInfo();



        public APMHungMonitor()
        {
            _HungCheckTimer.Elapsed += CheckMainWndStatus;
            _HungCheckTimer.Enabled = true;
            _HungCheckTimer.Interval = 1000;
            _HungCheckTimer.Start();

            // 构造文件夹目录
            string guid = Guid.NewGuid().ToString();
            // Each instance gets its own folder under the application base directory, so dumps
            // from separate monitors do not mix.
            _dmpFile = AppDomain.CurrentDomain.BaseDirectory + "data\\Hung\\" + guid;
        }




        private void CheckMainWndStatus(Object source, ElapsedEventArgs e)
        {
            if (_hungModuleInfo.isUploadCaton)
            {
                UInt32 dwDelay = GetUIDelay();
                _nTotalCheckCount++;
                AddCatonCount(dwDelay);
            }

            //无焦点
            if (isHung())
            {
                CreateMiniDmp();
            }

        }

        private void CreateMiniDmp()
        {
            // Limits are at most _maxAutoDumpCount successful dumps, at least 10,000 ms between
            // attempts, and only an app id present in _ProductInfos. The tick is stamped before
            // the work starts. A failed attempt therefore also starts the 10-second wait, and
            // ticks that overlap a slow dump return early.
            if (_autoDumpCount >= _maxAutoDumpCount)
            {
                return;
            }

            if (Environment.TickCount64 - _lastAutoDumpTick < 10 * 1000)
            {
                return;
            }

            if (!APMBaseInfoMgr._ProductInfos.ContainsKey(_hungModuleInfo.app_id))
            {
                return;
            }

            _lastAutoDumpTick = Environment.TickCount64;

            // Each dump gets its own subfolder named after the app id plus the current ticks.
            // After zipping, the archive sits beside it at that path plus .dmpzip, and the folder
            // is deleted.
            string guid = _hungModuleInfo.app_id + "." + DateTime.Now.Ticks.ToString();
            string localDumpPath = Path.Combine(_dmpFile, guid);
            SolneZo.Global.EnsureDirectoryExist(localDumpPath);

            try
            {  // 构造文件路径
                string dmpFile = Path.Combine(localDumpPath, "0.dmp");
                SolneZo.Global.EnsureDirectoryExist(dmpFile);

                Dump.GeneateDump(_hungModuleInfo.currentProcessId, Dump.DumpType.Minimal, dmpFile);

                // info.txt文件 用于上传时获取相关信息 form-data上传获取需传info.txt类型的file
                _clientInfo.UserID = APMBaseInfoMgr._ProductInfos[_hungModuleInfo.app_id]._UserId;
                _clientInfo.UserName = APMBaseInfoMgr._ProductInfos[_hungModuleInfo.app_id]._UserName;
                _clientInfo.ProductVersion = APMBaseInfoMgr._ProductInfos[_hungModuleInfo.app_id]._ProductVersion;
                _clientInfo.ProductName = APMBaseInfoMgr._ProductInfos[_hungModuleInfo.app_id]._ProductName;
                _clientInfo.ProductBuild = APMBaseInfoMgr._ProductInfos[_hungModuleInfo.app_id]._ProductBuild;
                _clientInfo.MonitorSession = "";

                string clientFile = Path.Combine(localDumpPath, "info.txt");
                JsonSerializer serializer = new JsonSerializer();
                using (StreamWriter sw = new StreamWriter(clientFile))
                using (JsonWriter writer = new JsonTextWriter(sw))
                    serializer.Serialize(writer, _clientInfo);


                //生成压缩文件
                string zipedFile = localDumpPath + ".dmpzip";
                ZipFile.CreateFromDirectory(localDumpPath, zipedFile);
                Directory.Delete(localDumpPath, true);
                // Wait() blocks the timer thread until the upload finishes. _autoDumpCount rises
                // only when every step above has succeeded.
                APMReport.UploadHungDmp(zipedFile).Wait();

                _autoDumpCount++;
            }
            catch (Exception arg)
            {
                LogHelper.Error("MakeAutoDump failed: " + arg.Message + "," + arg.ToString());
            }
        }

        /// <summary>
        /// Sorts a delay into ranges by inclusive upper bound. Up to 200 ms is ignored, then the
        /// ranges are 201–400, 401–600, 601–800 and above 800. Example: 450 ms increments
        /// _nCatonCount2.
        /// </summary>
        private void AddCatonCount(UInt32 uDelay)
        {
            if (uDelay <= 200)
            {
                return;
            }

            if (uDelay <= 400)
            {
                _nCatonCount1++;
                return;
            }

            if (uDelay <= 600)
            {
                _nCatonCount2++;
                return;
            }

            if (uDelay <= 800)
            {
                _nCatonCount3++;
                return;
            }

            _nCatonCount4++;
            return;
        }


        //仅检测了唯一的无焦点窗口
        unsafe private uint GetUIDelay()
        {
            var _hwnd = _hCheckDelayWnd;
            if (_hwnd == IntPtr.Zero)
            {
                return 0;
            }

            // Measures the wall time of a synchronous send of the custom message. The 1000 ms
            // timeout caps a blocked window at about one second.
            Stopwatch sw = Stopwatch.StartNew();
            int lpdwResult = 0;
            IntPtr returnV = new IntPtr(&lpdwResult);
            var flag = User32.SendMessageTimeoutFlags.SMTO_NORMAL;
            User32.SendMessageTimeout(_hwnd, winMessageUIDelay, IntPtr.Zero, IntPtr.Zero, flag, 1000, out returnV);
            sw.Stop();
            return (uint)sw.ElapsedMilliseconds;
        }

        private bool isHung()
        {
            var _hwnd = _hCheckDelayWnd;
            if (_hwnd == IntPtr.Zero)
            {
                return false;
            }
            // Relies on the system's hung-window test; a zero handle is never treated as hung.
            return User32.IsHungAppWindow(_hwnd);
        }

        public void StopHungMonitor()
        {
            _HungCheckTimer.Stop();
        }

    }
}
