// Stand-in for System.Diagnostics.PerformanceCounter, which only throws PlatformNotSupportedException here:
// the Windows "Process" counters, read from /proc. Instance names are formed as Windows forms them
// (the process name, then name#1, name#2 for more processes of that name, by pid order).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Diagnostics
{
    public class PerformanceCounterCategory
    {
        private readonly string _categoryName;

        public PerformanceCounterCategory(string categoryName)
        {
            _categoryName = categoryName;
        }

        public string[] GetInstanceNames()
        {
            if (!string.Equals(_categoryName, "Process", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Category '{_categoryName}' does not exist.");
            }
            return ProcessInstances().Keys.ToArray();
        }

        // 实例名 -> pid
        internal static Dictionary<string, int> ProcessInstances()
        {
            var instances = new Dictionary<string, int>();
            var counts = new Dictionary<string, int>();
            foreach (var process in Process.GetProcesses().OrderBy(p => p.Id))
            {
                string name;
                try
                {
                    name = process.ProcessName;
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                counts.TryGetValue(name, out int n);
                counts[name] = n + 1;
                instances[n == 0 ? name : $"{name}#{n}"] = process.Id;
            }
            return instances;
        }
    }

    public class PerformanceCounter : IDisposable
    {
        private readonly string _categoryName;
        private readonly string _counterName;
        private readonly string _instanceName;
        private TimeSpan _lastCpuTime;
        private long _lastTimestamp;

        public PerformanceCounter(string categoryName, string counterName, string instanceName)
        {
            _categoryName = categoryName;
            _counterName = counterName;
            _instanceName = instanceName;
        }

        public PerformanceCounter(string categoryName, string counterName, string instanceName, bool readOnly)
            : this(categoryName, counterName, instanceName)
        {
        }

        public long RawValue => (long)Read();

        public float NextValue() => (float)Read();

        public void Dispose()
        {
        }

        private double Read()
        {
            if (!string.Equals(_categoryName, "Process", StringComparison.OrdinalIgnoreCase)
                || _instanceName == null
                || !PerformanceCounterCategory.ProcessInstances().TryGetValue(_instanceName, out int pid))
            {
                throw new InvalidOperationException($"Instance '{_instanceName}' does not exist in the category '{_categoryName}'.");
            }
            switch (_counterName.ToLowerInvariant())
            {
                case "id process":
                    return pid;
                case "% processor time":
                    return ProcessorTime(pid);
                case "private bytes":
                    return StatusKb(pid, "RssAnon:") * 1024;
                case "handle count":
                    return Directory.GetFileSystemEntries($"/proc/{pid}/fd").Length;
                default:
                    throw new InvalidOperationException($"Counter '{_counterName}' does not exist in the category '{_categoryName}'.");
            }
        }

        // 两次读取之间的 CPU 时间 / 墙钟时间 * 100，首次读取为 0
        private double ProcessorTime(int pid)
        {
            TimeSpan cpu = Process.GetProcessById(pid).TotalProcessorTime;
            long now = Stopwatch.GetTimestamp();
            double value = 0;
            if (_lastTimestamp != 0)
            {
                double wall = Stopwatch.GetElapsedTime(_lastTimestamp, now).TotalMilliseconds;
                value = wall > 0 ? (cpu - _lastCpuTime).TotalMilliseconds / wall * 100 : 0;
            }
            _lastCpuTime = cpu;
            _lastTimestamp = now;
            return value;
        }

        private static long StatusKb(int pid, string key)
        {
            foreach (var line in File.ReadLines($"/proc/{pid}/status"))
            {
                if (line.StartsWith(key))
                {
                    return long.Parse(line.Substring(key.Length).Trim().Split(' ')[0]);
                }
            }
            return 0;
        }
    }
}
