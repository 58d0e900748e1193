/*
 * Static helpers around Windows performance counters and the User32 GetGuiResources call. Two
 * methods convert between a process ID and a "Process" category instance name. The name lookup
 * filters instance names by a prefix of the file name without extension, then confirms each
 * candidate by reading its "ID process" counter. CreateQuery wraps a PerformanceCounter in a
 * PerformanceQuery, the CreateProcess...Query shortcuts fix the category and counter names, and
 * DestroyQuery disposes what CreateQuery returned. The GUI resource methods pass a flag value
 * straight through to GetGuiResources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SolneZo
{
    public class PerformanceCounterApi
    {
        /// <summary>
        /// Get the instance name for a process ID used by the performance monitor.
        /// </summary>
        /// <param name="process_name"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static String GetPerformanceInstanceName(string process_name, int pid)
        {
            // A pid of zero returns the given name unchanged, with no counter lookup.
            if (0 == pid)
            {
                return process_name;
            }

            // Prefix match only, so "app.exe" yields "app" and also any longer instance name
            // starting with "app"; the pid check below picks the right one.
            List<string> instances = (from inst in new PerformanceCounterCategory("Process").GetInstanceNames()
                                      where inst.StartsWith(Path.GetFileNameWithoutExtension(process_name))
                                      select inst).ToList();

            foreach (var inst in instances)
            {
                // Opened read-only (last argument true) and disposed after each candidate; its
                // RawValue is that instance's process ID.
                using (PerformanceCounter process_counter = new PerformanceCounter("Process", "ID process", inst, true))
                {
                    if (pid == (int)process_counter.RawValue)
                    {
                        return inst;
                    }
                }
            }

            // Null when no candidate's ID equals pid, for example when nothing matched the prefix.
            return null;
        }

        /// <summary>
        /// Get the pid for a instance name.
        /// </summary>
        /// <param name="instance_name"></param>
        /// <returns></returns>
        public static int GetProcessIdByInstanceName(string instance_name)
        {
            // Any failure, such as an unknown instance name, returns 0, the same value
            // GetPerformanceInstanceName treats as a special pid.
            try
            {
                using PerformanceCounter perf = new PerformanceCounter("Process", "ID Process", instance_name);
                return (int)(perf.NextValue());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        ///<summary>
        /// Create wins performance query object.
        ///</summary>
        public static PerformanceQuery CreateQuery(string category_name, string counter_name, string instance_name)
        {
            // Release the returned query through DestroyQuery, which calls its Dispose.
            return new PerformanceQuery(new PerformanceCounter(category_name, counter_name, instance_name));
        }

        /// <summary>
        /// Destroy wins performance query object.
        /// </summary>
        /// <param name="performanceQuery"></param>
        /// <returns></returns>
        public static int DestroyQuery(PerformanceQuery performanceQuery)
        {
            performanceQuery.Dispose();
            // Always 0; the result carries no status.
            return 0;
        }


        public static PerformanceQuery CreateProcessCpuQuery(string instance_name)
        {
            return CreateQuery("Process", "% Processor Time", instance_name);
        }

        public static PerformanceQuery CreateProcessWorkingSetQuery(string instance_name)
        {
            return CreateQuery("Process", "Working Set", instance_name);
        }

        public static PerformanceQuery CreateProcessPrivateBytesQuery(string instance_name)
        {
            return CreateQuery("Process", "Private Bytes", instance_name);
        }

        public static PerformanceQuery CreateProcessHandleCountQuery(string instance_name)
        {
            return CreateQuery("Process", "Handle Count", instance_name);
        }

        public static PerformanceQuery CreateProcessIOQuery(string instance_name)
        {
            // Samples only the read rate, "IO Read Bytes/sec"; write bytes are not included.
            return CreateQuery("Process", "IO Read Bytes/sec", instance_name);
        }

        [DllImport("User32", EntryPoint = "GetGuiResources")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        /// <summary>
        /// 获取GDI计数
        /// </summary>
        /// <param name="process"></param>
        /// <returns></returns>
        public static int GetGuiResourcesGDICount(IntPtr process)
        {
            // Flag 0 asks GetGuiResources for the GDI object count of the given process handle.
            return GetGuiResources(process, 0);//本地GDI resource
        }

        /// <summary>
        /// 获取USER计数
        /// </summary>
        /// <param name="process"></param>
        /// <returns></returns>
        public static int GetGuiResourcesUserCount(IntPtr process)
        {
            // Flag 1 asks for the USER object count instead.
            return GetGuiResources(process, 1);//USER Objects
        }

        /// <summary>
        /// Takes a pid rather than a handle: it opens the process, passes uiFlags through and casts
        /// the int result to uint; pid 0 returns 0 without any call.
        /// </summary>
        public static uint GetGuiResouce(Int32 pid, uint uiFlags)
        {
            if (pid == 0)
                return 0;

            using Process p = System.Diagnostics.Process.GetProcessById(pid);

            if (p != null)
                return (uint)GetGuiResources(p.Handle, (int)uiFlags);

            return 0;
        }
    }
}
