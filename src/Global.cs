/*
 * Static helpers for host and network facts: whether the installed .NET Framework is newer than a
 * given version, a blocking HTTP GET, the WAN and LAN IPv4 addresses, and creating a file's parent
 * directory. GetWanIp combines HttpGet with Resove to pull the address text out of a page. Two
 * small data holders in the APM namespace follow.
 */
using System;
using System.IO;
using System.Net;
using Microsoft.Win32;
using System.Text;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using Thrift.Protocol;
using MihaZupan;
using System.Management;

namespace SolneZo
{
    public class Global
    {
        /// <summary>
        /// Walks the NDP registry keys whose names start with "v", keeps the largest Version value
        /// seen, and reports whether it is strictly greater than version. Values are compared with
        /// String.Compare as strings, not parsed as versions.
        /// </summary>
        public static bool GetDotNetVersion(string version)
        {
            var dotNetVersion = "0";
            using var local = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
            using var ndpKey = local.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\");
            foreach (string versionKeyName in ndpKey.GetSubKeyNames())
            {
                if (versionKeyName.StartsWith("v"))
                {

                    using RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                    string name = (string)versionKey.GetValue("Version", "");

                    if (String.Compare(name, dotNetVersion) > 0)
                    {
                        dotNetVersion = name;
                    }

                    // Keys without their own Version value are searched one level deeper, in their
                    // subkeys, for one.
                    if (name == "")
                    {
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            using var key = versionKey.OpenSubKey(subKeyName);
                            name = (string)key.GetValue("Version", "");
                            if (String.Compare(name, dotNetVersion) > 0)
                            {
                                dotNetVersion = name;
                            }
                        }
                    }
                }
            }
            // An empty registry tree leaves "0", so the result is then true only if version
            // compares below "0".
            return string.Compare(dotNetVersion, version) > 0;
        }

        /// <summary>
        /// Blocks for up to timeout milliseconds and decodes the whole body as UTF-8 whatever
        /// charset the server declares.
        /// </summary>
        public static String HttpGet(String url, int timeout = 10000)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";
            request.Timeout = timeout;

            using var resp = request.GetResponse();
            using var stream = resp.GetResponseStream();
            using var reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string html = reader.ReadToEnd();
            reader.Close();
            stream.Close();
            return html;
        }

        /// <summary>
        /// Returns an empty string on any exception. When the page lacks the &lt;h2&gt; markers,
        /// Resove's null is returned instead.
        /// </summary>
        public static String GetWanIp()
        {
            String externalIp = string.Empty;
            try
            {
                var html = HttpGet(Environment.GetEnvironmentVariable("SOLNEZO_WANIP_URL") ?? "http://www.net.cn/static/customercare/yourip.asp");
                if (!string.IsNullOrEmpty(html))
                {
                    externalIp = Resove(html, "<h2>", @"</h2>");
                }
            }
            catch (Exception)
            {
            }
            return externalIp;
        }

        /// <summary>
        /// Returns the text between the first prefix and the next subfix after it, or null if
        /// either is missing. For "x&lt;h2&gt;abc&lt;/h2&gt;", start is 1+4=5, the end marker is at
        /// 8, and the result is "abc".
        /// </summary>
        public static String Resove(String html, String prefix, String subfix)
        {
            int startIndex = html.IndexOf(prefix);
            if (startIndex == -1)
                return null;
            startIndex += prefix.Length;
            int endIndex = html.IndexOf(subfix, startIndex);
            if (endIndex == -1)
                return null;
            return html.Substring(startIndex, endIndex - startIndex);
        }

        /// <summary>
        /// Returns the first IPv4 address that resolving the host name yields, in the order DNS
        /// returns them, or an empty string if there is none or the lookup throws.
        /// </summary>
        public static String GetLanIp()
        {
            try
            {
                var addressList = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (var ipAddress in addressList)
                {
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ipAddress.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Treats the argument as a file path and creates its parent directory. "logs/app/x.txt"
        /// creates "logs/app", but "logs/app" only creates "logs".
        /// </summary>
        public static void EnsureDirectoryExist(string fileNameOrDir)
        {
            var file = new FileInfo(fileNameOrDir);
            var dir = file.Directory;
            if (!dir.Exists)
            {
                dir.Create();
            }
        }
    }
}

namespace elnevik.src.APM
{
    public class APMUrlInfo
    {
        public string url { get; set; }
    }

    public class LoginData
    {
        /// <summary>
        /// Start and End stay at -1 until they are assigned.
        /// </summary>
        public long Start { get; set; } = -1;

        public long End { get; set; } = -1;
    }
}
