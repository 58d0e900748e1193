using System.Linq;
using System.Reflection;
using elnevik.src.APM;
using Xunit;

namespace SolneZo.Tests
{
    public class ApmRuleTests
    {
        [Fact]
        public void GetUrl_drops_the_query_and_masks_digits_of_the_path_only()
        {
            var deal = new APMDealPostLog();
            Assert.Equal("https://web1.example/page/*/v*", deal.GetUrl("https://web1.example/page/123/v2?id=9"));
            Assert.Equal("https://web1.example", deal.GetUrl("https://web1.example?id=9"));
            Assert.Equal("web1.example/page/123", deal.GetUrl("web1.example/page/123"));
        }

        [Fact]
        public void GetDoMain_takes_the_host_after_the_scheme()
        {
            var deal = new APMDealPostLog();
            Assert.Equal("web.example:8080", deal.GetDoMain("https://web.example:8080/page/*"));
            Assert.Equal("web.example", deal.GetDoMain("https://web.example"));
            Assert.Equal("web.example/page", deal.GetDoMain("web.example/page"));
        }

        [Fact]
        public void BucketsMetric_counts_a_value_at_a_bucket_edge_in_that_bucket()
        {
            var metric = new BucketsMetric();
            metric.histogram.bucket.AddRange(new uint[] { 300, 600, 1000 });
            metric.histogram.counts.AddRange(new int[4]);

            foreach (int value in new[] { -5, 300, 301, 600, 1000, 1001, 50000 })
            {
                metric.UpDateHistogram(value);
            }

            Assert.Equal(new[] { 2, 2, 1, 2 }, metric.histogram.counts);
            Assert.Equal((7u, 53197.0), (metric.count, metric.sum));
        }

        [Fact]
        public void APMAssemblesMgr_histogram_counts_a_value_at_a_bucket_edge_in_that_bucket()
        {
            var update = typeof(APMAssemblesMgr).GetMethod("UpdateHistogtam", BindingFlags.NonPublic | BindingFlags.Instance);
            var histogram = new Histogram();
            histogram.bucket.AddRange(new uint[] { 2, 5, 10, 15 });
            histogram.counts.AddRange(new int[5]);

            foreach (double value in new[] { 0, 2, 2.5, 5, 14.9, 15, 15.1, 99 })
            {
                update.Invoke(new APMAssemblesMgr(), new object[] { value, histogram });
            }

            Assert.Equal(new[] { 2, 2, 0, 2, 2 }, histogram.counts);
        }
    }
}
