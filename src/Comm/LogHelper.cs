/*
 * Static wrappers over the Serilog global logger, which the static constructor configures once
 * before first use.
 */
using System;
using Serilog;


namespace elnevik.src.Comm
{
    public class LogHelper
    {

        /// <summary>
        /// Logs at Information and above, so Debug calls write nothing. Files go under log in the
        /// app's base directory, a new file starts each day or at 1 GiB, and only the newest 31 are
        /// kept.
        /// </summary>
        static LogHelper()
        {
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Information()
                .WriteTo.File(AppDomain.CurrentDomain.BaseDirectory + "log/performance_.log", outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}"
                             , rollingInterval: RollingInterval.Day
                             , rollOnFileSizeLimit: true, fileSizeLimitBytes: 1024 * 1024 * 1024, retainedFileCountLimit: 31) //单个文件1g，保留31个文件
                .CreateLogger();
        }

        //调试
        public static void Debug(string msg)
        {
            Log.Debug(msg);
        }

        //信息
        public static void Info(string msg)
        {
            Log.Information(msg);
        }

        //警告
        public static void Warn(string msg)
        {
            Log.Warning(msg);
        }

        //错误
        public static void Error(string msg)
        {
            Log.Error(msg);
        }

        //异常
        public static void Fatal(string msg)
        {
            Log.Fatal(msg);
        }

    }


}
