using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SolneZo.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void Service_serves_its_pipe_and_ends_when_the_client_leaves()
        {
            using var server = new StandInServer();
            var started = DateTime.Now;
            using var service = new SolneZoService(server);

            Assert.False(service.Process.HasExited);
            Assert.True(service.LeaveAndWaitForExit());
            var log = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, "log")).GetFiles()
                .Where(f => f.LastWriteTime >= started).Select(f => File.ReadAllText(f.FullName));
            Assert.Contains(log, text => text.Contains("pipe thrift server start...TThreadPoolAsyncServer"));
        }
    }
}
