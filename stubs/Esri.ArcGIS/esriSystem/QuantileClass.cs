// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (QuantileClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Classes holding (about) the same number of values.</summary>
    public class QuantileClass : ClassifyBase
    {
        public override string MethodName => "Quantile";

        protected override double[] Breaks(List<KeyValuePair<double, long>> histogram, int classes)
        {
            long total = histogram.Sum(p => p.Value);
            var breaks = new List<double> { histogram.First().Key };
            long seen = 0;
            int next = 1;
            foreach (var pair in histogram)
            {
                seen += pair.Value;
                while (next < classes && seen >= total * next / (double)classes)
                {
                    if (pair.Key > breaks[breaks.Count - 1]) breaks.Add(pair.Key);
                    next++;
                }
            }
            if (histogram.Last().Key > breaks[breaks.Count - 1]) breaks.Add(histogram.Last().Key);
            return breaks.ToArray();
        }
    }
}
