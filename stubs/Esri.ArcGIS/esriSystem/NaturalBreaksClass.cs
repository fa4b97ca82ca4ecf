// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (NaturalBreaksClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Jenks' natural breaks: classes that keep the variance within each as small as possible.</summary>
    public class NaturalBreaksClass : ClassifyBase
    {
        public override string MethodName => "Natural Breaks (Jenks)";

        protected override double[] Breaks(List<KeyValuePair<double, long>> histogram, int classes)
        {
            int n = histogram.Count;
            var lower = new int[n + 1, classes + 1];
            var variance = new double[n + 1, classes + 1];
            for (int j = 1; j <= classes; j++)
            {
                lower[1, j] = 1;
                for (int i = 2; i <= n; i++) variance[i, j] = double.MaxValue;
            }
            for (int l = 2; l <= n; l++)
            {
                double sum = 0, sumSquares = 0, weight = 0, v = 0;
                for (int m = 1; m <= l; m++)
                {
                    int i3 = l - m + 1;
                    double value = histogram[i3 - 1].Key;
                    long count = histogram[i3 - 1].Value;
                    weight += count;
                    sum += value * count;
                    sumSquares += value * value * count;
                    v = sumSquares - sum * sum / weight;
                    int i4 = i3 - 1;
                    if (i4 != 0)
                    {
                        for (int j = 2; j <= classes; j++)
                        {
                            if (variance[l, j] >= v + variance[i4, j - 1])
                            {
                                lower[l, j] = i3;
                                variance[l, j] = v + variance[i4, j - 1];
                            }
                        }
                    }
                }
                lower[l, 1] = 1;
                variance[l, 1] = v;
            }
            var breaks = new double[classes + 1];
            breaks[classes] = histogram[n - 1].Key;
            breaks[0] = histogram[0].Key;
            int k = n;
            for (int j = classes; j >= 2; j--)
            {
                int id = lower[k, j] - 2;
                breaks[j - 1] = histogram[Math.Max(0, id)].Key;
                k = lower[k, j] - 1;
            }
            return breaks.Distinct().ToArray();
        }
    }
}
