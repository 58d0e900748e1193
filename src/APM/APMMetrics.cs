/*
 * Upload record shapes for custom metrics: CountMetric for totals and BucketsMetric for
 * histograms. Json.NET serializes both with their property names as written.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace elnevik.src.APM
{
    public class CountMetric
    {
        public uint type { get; set; }
        public string name { get; set; }
        public uint count { get; set; }
        public double sum { get; set; }
        public Dictionary<string, string> label { get; set; } = new Dictionary<string, string>();
    }

    public class Histogram
    {
        public List<uint> bucket { get; set; } = new List<uint>();
        public List<uint> counts { get; set; } = new List<uint>();
    }

    public class BucketsMetric
    {
        public uint type { get; set; }
        public string name { get; set; }
        public uint count { get; set; }
        public double sum { get; set; }
        public Dictionary<string, string> label { get; set; } = new Dictionary<string, string>();
        public Histogram histogram { get; set; } = new Histogram();

        /// <summary>
        /// Adds one value to the first bucket whose bound is strictly greater, otherwise to the
        /// last slot, so counts needs one entry more than bucket. Example: with bounds [100, 500],
        /// 100 goes to counts[1] and 700 to counts[2].
        /// </summary>
        public void UpDateHistogram(double dValue)
        {
            for (int i = 0; i < histogram.bucket.Count; ++i)
            {
                if (dValue < histogram.bucket[i])
                {
                    histogram.counts[i]++;
                    return;
                }
            }
            histogram.counts[histogram.counts.Count - 1]++;
        }
    }
}
