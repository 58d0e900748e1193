/*
 * Process entry point: installs a logger for unhandled exceptions, then runs the performance
 * monitor until RunAsync completes. Also holds a registry check for the installed .NET Framework
 * version.
 */
using System;
using System.Threading.Tasks;
using SolneZo.Performance;
using Microsoft.Win32;
using elnevik.src.Comm;


namespace NewSolneZo
{
    class Program
    {

        /// <summary>
        /// Scans the NDP subkeys whose names start with v, taking each key's Version value or, when
        /// it has none, the values of its subkeys, and keeps the largest by string comparison.
        /// Returns true only when that value exceeds the argument: a highest of "4.8.04084" against
        /// "4.5" gives true, and an equal value gives false.
        /// </summary>
        private static bool GetDotNetVersion(string version)
        {
            var versionName = "0";

            RegistryKey rk0 = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "")
                .OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\");
            foreach (string skName in rk0.GetSubKeyNames())
            {
                if (skName.StartsWith("v"))
                {
                    var subKey = rk0.OpenSubKey(skName);
                    string name = (string)subKey.GetValue("Version", "");
                    if (string.Compare(name, versionName) > 0)
                        versionName = name;
                    if (name != "")
                        continue;

                    foreach (string subSubKey in subKey.GetSubKeyNames())
                    {
                        name = (string)subKey.OpenSubKey(subSubKey).GetValue("Version", "");
                        if (string.Compare(name, versionName) > 0)
                            versionName = name;
                    }
                }
            }

            return string.Compare(versionName, version) > 0;
        }


        static async Task Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            var prog = new Performance();
            await prog.RunAsync();
        }


        private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            LogHelper.Error($"UnhandledException:{e.ExceptionObject as Exception}");
        }



    }

}
