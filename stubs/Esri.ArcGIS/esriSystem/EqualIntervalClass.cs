// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (EqualIntervalClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Classes of equal width between the lowest and the highest value.</summary>
    public class EqualIntervalClass : ClassifyBase
    {
        public override string MethodName => "Equal Interval";

        protected override double[] Breaks(List<KeyValuePair<double, long>> histogram, int classes)
        {
            double min = histogram.First().Key, max = histogram.Last().Key;
            return Enumerable.Range(0, classes + 1).Select(i => min + (max - min) * i / classes).ToArray();
        }
    }
}
