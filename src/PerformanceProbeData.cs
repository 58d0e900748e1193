namespace SolneZo.src
{
    public class PerformanceProbeData
    {
        public PerformanceProbeData() { }
        public long timeStamp { get; set; }
        public double processCpuUsage { get; set; }
        public double uiThreadCpuUsage { get; set; }
        public uint memUsage { get; set; }
        public uint gdiCount { get; set; }
        public uint handleCount { get; set; }
        public int threadCount { get; set; }
        public uint uiDelay { get; set; }
        public ProcessStatusType processStatus { get; set; }
    }
}
