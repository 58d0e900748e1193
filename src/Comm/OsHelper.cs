/*
 * Identifies the host in two ways, each cached in a static field after the first call: a Windows
 * release read through WMI, and a device id made from an MD5 hash of a network adapter address.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace elnevik.src.Comm
{
    public static class OsHelper
    {
        public enum WinVersion
        {
            WindowsXp = 0,
            WindowsVista = 1,
            Windows7 = 2,
            Windows8 = 3,
            Windows8_1 = 4,
            Windows10 = 5,
            Windows11 = 6,
            WindowsNext = 7,
        }
        
        private static Version OsVer = null;
		
        /// <summary>
        /// Queries Win32_OperatingSystem only while no version is cached; WMI failures are ignored
        /// and yield WindowsNext. "6.1.7601" maps to Windows7, "10.0.22631" maps to Windows11 by
        /// its build, and any major version other than 6 or 10 maps to WindowsNext.
        /// </summary>
        public static WinVersion GetWindowVersion()
        {
	      try
	      {
              if (OsVer == null)
              {
                  var excuteSql = "select * from win32_operatingSystem";  //作用是构造SQL语句
                  var query = new SelectQuery(excuteSql);  //通过SQL语句来创建搜索条件  
                  using var searcher = new ManagementObjectSearcher(query);//实例化搜索器，给搜索器赋予搜索条件
                  using var manoc = searcher.Get();  //运行搜索
                  foreach (ManagementObject o in manoc)
                  {
                      // If several objects come back, the last one's version is kept.
                      OsVer = new Version($"{o["Version"]}");
                  }
              }
	      }
	      catch
	      {
		  
	      }

            if (OsVer != null)
            {
                int major = OsVer.Major;
                int minor = OsVer.Minor;
                int build = OsVer.Build;
                switch (major)
                {
                    case 6:
                        switch (minor)
                        {
                            case 0:
                                return WinVersion.WindowsVista;
                            case 1:
                                return WinVersion.Windows7;
                            case 2:
                                return WinVersion.Windows8;
                            case 3:
                                return WinVersion.Windows8_1;
                            default:
                                // An unlisted 6.x minor version is treated as Windows8.
                                return WinVersion.Windows8;
                        }

                    case 10:
                        if (build >= 22000)
                        {
                            return WinVersion.Windows11;
                        }

                        return WinVersion.Windows10;
                    default:
                        return WinVersion.WindowsNext;
                }
            }
            else
            {
                return WinVersion.WindowsNext;
            }
        }


        /// <summary>
        /// Hashes the string's bytes in the system default encoding and returns 32 uppercase hex
        /// digits, two per hash byte.
        /// </summary>
        public static string ComputeMd5Hash(string message)
        {
            using (var md5 = MD5.Create())
            {
                byte[] bytes = Encoding.Default.GetBytes(message);
                byte[] hash = md5.ComputeHash(bytes);
                var v = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    v.Append(hash[i].ToString("X2"));
                }

                return v.ToString();
            }
        }

        private static string _macMd5 { get; set; } = "";
        /// <summary>
        /// Returns the cached id once set. Only the first adapter enumerated is used: its address
        /// bytes are formatted as dash-separated hex and hashed. With no adapters or an exception,
        /// a fixed unhashed string is cached and returned instead.
        /// </summary>
        public static string GetMacByNetworkInterface()
        {
            if (!string.IsNullOrEmpty(_macMd5))
            {
                return _macMd5;
            }

            try
            {
                NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < allNetworkInterfaces.Length; i++)
                {
                    string mac = BitConverter.ToString(allNetworkInterfaces[i].GetPhysicalAddress().GetAddressBytes());
                    _macMd5 = ComputeMd5Hash(mac);
                    return _macMd5;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            _macMd5 = "00-00-00-00-00-00";
            return _macMd5;
        }
    }
}
