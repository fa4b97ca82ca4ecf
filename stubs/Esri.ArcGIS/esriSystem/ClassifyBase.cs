// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ClassifyBase).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>What the classifications share: reading the histogram (values and frequencies) they are given.</summary>
    public abstract class ClassifyBase : IClassifyGEN
    {
        protected double[] m_breaks = new double[0];

        public object ClassBreaks => m_breaks;
        public UID ClassID => new UIDClass { Value = "{" + GetType().GUID.ToString().ToUpperInvariant() + "}" };
        public abstract string MethodName { get; }

        /// <summary>The breaks: the lowest value first, then the upper bound of each class.</summary>
        public void Classify(object doubleArrayValues, object longArrayFrequencies, ref int numClasses)
        {
            var values = ((Array)doubleArrayValues).Cast<object>().Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray();
            var frequencies = ((Array)longArrayFrequencies).Cast<object>().Select(v => Convert.ToInt64(v, CultureInfo.InvariantCulture)).ToArray();
            var pairs = values.Zip(frequencies, (v, f) => new KeyValuePair<double, long>(v, f)).Where(p => p.Value > 0).OrderBy(p => p.Key).ToList();
            if (pairs.Count == 0 || numClasses < 1)
            {
                m_breaks = new double[0];
                numClasses = 0;
                return;
            }
            numClasses = Math.Min(numClasses, pairs.Count);
            m_breaks = Breaks(pairs, numClasses);
            numClasses = m_breaks.Length - 1;
        }

        protected abstract double[] Breaks(List<KeyValuePair<double, long>> histogram, int classes);
    }
}
