/*
 * Maps a numeric value to a symbol by finding the interval that contains it, and builds a legend
 * with one class per interval. Intervals are kept in a sorted list keyed by their lower bound.
 * They come from AddInterval, or they are copied from an ArcObjects class breaks renderer, where
 * each break becomes the lower bound of the next interval. GetSymbol tests the first and last
 * intervals directly, then binary-searches the ones between, and falls back to DefaultSymbol when
 * no interval contains the value.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;

namespace FOG.Project.Customization
{
    public class ValueBasedClassBreaksRenderer: BaseValueOrientedRenderer, IValueClassBreaksRenderer
    {
        /// <summary>
        /// CompareTo orders intervals by FromValue and puts null first. The list itself is sorted
        /// by its double key, not by this comparer.
        /// </summary>
        private class ValueInterval: IComparable<ValueInterval>
        {
            public ValueInterval(double from, double to, ISymbol symbol, string label)
            {
                FromValue = from;
                ToValue = to;
                Symbol = symbol;
                Label = label;
            }

            public double FromValue { get; set; }

            public double ToValue { get; set; }

            public ISymbol Symbol { get; set; }

            public string Label { get; set; }

            public int CompareTo(ValueInterval other)
            {
                if (other == null)
                {
                    return 1;
                }
                return FromValue.CompareTo(other.FromValue);
            }
        }

        /// <summary>
        /// The key is FromValue, so an interval with an existing lower bound replaces the earlier
        /// one instead of being added beside it.
        /// </summary>
        private SortedList<double, ValueInterval> m_intervals = new SortedList<double, ValueInterval>();
        
        public ValueBasedClassBreaksRenderer()
        {
        }

        /// <summary>
        /// With MinimumBreak 0 and breaks 10 and 20, this produces the intervals 0 to 10 and 10 to
        /// 20, each carrying the symbol and label of its break.
        /// </summary>
        public ValueBasedClassBreaksRenderer(IClassBreaksRenderer esriRenderer)
        {
            m_intervals = new SortedList<double, ValueInterval>();
            // Intervals are built for breaks 0..BreakCount-1. The first interval starts at
            // MinimumBreak, and each later one starts at the previous break.
            for (int breakIndex = 0; breakIndex < esriRenderer.BreakCount; breakIndex++)
            {
                double intervalFrom = breakIndex == 0 ? esriRenderer.MinimumBreak : esriRenderer.Break[breakIndex - 1];
                double intervalTo = esriRenderer.Break[breakIndex];

                ISymbol symbol = esriRenderer.Symbol[breakIndex];

                string label = esriRenderer.Label[breakIndex];

                AddInterval(intervalFrom, intervalTo, symbol, label);
            }
        }

        public override ISymbol GetSymbol(object value, object additionalInfo)
        {
            ISymbol result = null;

            if (m_intervals.Count > 0)
            {
                double doubleValue = Convert.ToDouble(value);
 
                int minIndex = 0;
                int maxIndex = m_intervals.Count - 1;
 
                // Before bin search we should check first and last symbols
 
                var firstInterval = m_intervals.Values[0];
                
                // The first interval includes both ends, so a value equal to the lowest FromValue
                // still matches.
                if ((firstInterval.FromValue <= doubleValue) && (firstInterval.ToValue >= doubleValue))
                {
                    result = firstInterval.Symbol;
                }

                // The Count check stops a single interval from being tested twice as both first
                // and last.
                if ((result == null) && (m_intervals.Count > 1))
                {
                    var lastInterval = m_intervals.Values[m_intervals.Count - 1];
                    if ((lastInterval.FromValue <= doubleValue) && (lastInterval.ToValue >= doubleValue))
                    {
                        result = lastInterval.Symbol;
                    }
                }

 
                // When first and last symbols were checked, there is no need to check their values
                // - it obviously won't be reached by binary search
                while ((result == null) && ((maxIndex - minIndex) > 1))
                {
                    // The search works only on the indices strictly between the two ends, which
                    // were already tested. For intervals starting at 0, 10, 20 and 30 (each 10
                    // wide) and a value of 25, the first probe is index 1, whose range 10 to 20 is
                    // below 25, so minIndex becomes 1. The next probe is index 2, whose range 20
                    // to 30 holds 25, so it matches.
                    int medIndex = (minIndex + maxIndex) / 2;
                    
                    var currentInterval = m_intervals.Values[medIndex];
                    // Middle intervals exclude their lower bound. A value exactly on a shared
                    // boundary therefore goes to the interval that ends there.
                    if (((currentInterval.FromValue < doubleValue) && (currentInterval.ToValue >= doubleValue)) || ((medIndex == 0) && (currentInterval.FromValue == doubleValue)))
                    {
                        result = currentInterval.Symbol;
                    }
                    else
                    {
                        // A value that lies in a gap between intervals narrows the range until
                        // maxIndex and minIndex are adjacent, and the loop ends with no result.
                        if (currentInterval.FromValue >= doubleValue)
                            maxIndex = medIndex;
                        else
                            minIndex = medIndex;
                    }
                }
 
                // There is no such range, sorry
            }

            // Any value outside every interval, and every value when no intervals exist, gets
            // DefaultSymbol, which may be null.
            if (result == null) result = DefaultSymbol;
            
            return result;
        }

        /// <summary>
        /// Legend classes follow ascending FromValue, and each interval's label is used as both the
        /// description and the label.
        /// </summary>
        public override ILegendGroup MakeLegendGroup()
        {
            ILegendGroup result = new LegendGroupClass();
            for (int i = 0; i < m_intervals.Values.Count; i++)
            { 
                var currentInterval = m_intervals.Values[i];
                ILegendClass legendClass = new LegendClassClass();
                legendClass.Description = currentInterval.Label;
                legendClass.Label = currentInterval.Label;
                legendClass.Symbol = currentInterval.Symbol;
                result.AddClass(legendClass);
            }

            return result;
        }

        public int IntervalCount
        {
            get { return m_intervals.Count; }
        }

        /// <summary>
        /// No check is made that from does not exceed to, or that intervals do not overlap.
        /// </summary>
        public void AddInterval(double from, double to, ISymbol symbol, string label)
        {
            var interval = new ValueInterval(from, to, symbol, label);
            m_intervals[interval.FromValue] = interval;
        }

        /// <summary>
        /// The index counts positions in ascending FromValue order, not the order in which
        /// intervals were added.
        /// </summary>
        public void GetInterval(int index, out double @from, out double to, out ISymbol symbol, out string label)
        {
            var interval = m_intervals.Values[index];

            @from = interval.FromValue;
            to = interval.ToValue;
            symbol = interval.Symbol;
            label = interval.Label;
        }
    }
}
