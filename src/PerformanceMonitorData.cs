namespace SolneZo.src
{
    public class PerformanceMonitorData
    {
        public PerformanceMonitorData()
        {

        }
        public string processName { get; set; }
        public int pid { get; set; }

        public int heavyCpuUsage { get; set; }
        public int heavyMemUsage { get; set; }
        public int heavyGdiCount { get; set; }
        public int heavyHandleCount { get; set; }

        public int AutoDumpHeavyProcessCpuThrehold { get; set; }
        public float AutoDumpHeavyProcessCpuDuration { get; set; }

        public int AutoDumpHeavyUIThreadCpuThrehold { get; set; }
        public float AutoDumpHeavyUIThreadCpuDuration { get; set; }
    }
}
