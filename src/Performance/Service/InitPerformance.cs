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

        private static PerformanceService Service = new PerformanceService();
        public async System.Threading.Tasks.Task RunAsync()
        {
            await Service.InitPerfmanceServiceAsync();
        }

    }
}
