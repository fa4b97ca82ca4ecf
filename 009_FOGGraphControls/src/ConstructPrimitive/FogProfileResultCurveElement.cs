using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.ConstructPrimitive
{
    /// <summary>
    /// Profile curve that holds an ordered list of result values and can report their min and max,
    /// either scanned from the values or fixed in advance.
    /// </summary>
    internal class FogProfileResultCurveElement : FogResultCurveElement, IFogProfileCurveResultElement
    {
        #region Constructor and Initializer

        public FogProfileResultCurveElement(string name) : base(name)
        {
            Initialize();
        }

        public FogProfileResultCurveElement(string name, string caption) : base(name, caption)
        {
            Initialize();
        }

        public FogProfileResultCurveElement(String name, String caption, string unit) : base(name, caption, unit)
        {
            Initialize();
        }

        public FogProfileResultCurveElement(String name, String caption, string unit, int zOrder) : base(name, caption, unit, zOrder)
        {
            Initialize();
        }

        /// <summary>
        /// Every constructor calls this so Items is never null and no predefined min or max is set.
        /// </summary>
        private void Initialize()
        {
            Items = new List<IFOGBaseResultValue>();
            MinValue = new double?();
            MaxValue = new double?();
        }

        #endregion

        #region Properties

        public IList<IFOGBaseResultValue> Items { get; private set; }

        public IFOGBaseResultValue this[Int32 index] => GetElement(index);

        /// <summary>
        /// Returns null instead of throwing when the index is outside 0..Count-1, so callers must
        /// check for null.
        /// </summary>
        public IFOGBaseResultValue GetElement(Int32 index)
        {
            if (index < 0 || index >= Count)
                return (null);

            return (Items[index]);
        }

        private double? MinValue { get; set; }

        private double? MaxValue { get; set; }

        /// <summary>
        /// If the different values in the curve should make up an iso-value diagram each value
        /// both for the location of the lines in the iso value diagram and for the colors is
        /// decided by the difference in the values between hte min and max value.
        /// If then the difference is very small the iso-lines woun't diplay or the colors
        /// may give an odd result. Using this method the min and max value can be predefined 
        /// and the colors and iso lines will then be calculated based on the predefined min
        /// and max values.
        /// </summary>
        /// <param name="min">The min value</param>
        /// <param name="max">The max value</param>
        public void SetPredefinedMinAndMax(Double min, Double max)
        {
            MinValue = min;
            MaxValue = max;
        }

        /// <summary>
        /// Predefined limits win only when both are set; one set value alone is ignored and the
        /// items are scanned.
        /// </summary>
        public KeyValuePair<double, double> GetMinAndMax()
        {
            if (MinValue.HasValue && MaxValue.HasValue)
            {
                return new KeyValuePair<double, double>(MinValue.Value, MaxValue.Value);
            }

            // Starting values are inverted so the first double found replaces both; with no double
            // content the result stays (Double.MaxValue, Double.MinValue) and min is greater than
            // max.
            var min = Double.MaxValue;
            var max = Double.MinValue;
            if (Items == null)
            {
                return new KeyValuePair<double, double>(min, max);
            }

            foreach (var item in Items)
            {
                // Items whose content is not a double are skipped and do not affect the range.
                if (item.Content is IFOGDoubleResultContent)
                {
                    var scalar = ((IFOGDoubleResultContent)item.Content).Value;
                    if (scalar < min)
                        min = scalar;
                    if (scalar > max)
                        max = scalar;
                }
            }

            return new KeyValuePair<double, double>(min, max);
        }

        #endregion

        #region Methods

        public Int32 Count
        {
            get { return (Items.Count); }
        }

        /// <summary>
        /// Clear the entire graph structure
        /// </summary>
        /// <returns>true if successful</returns>
        public virtual bool Clear()
        {
            bool removeSucceeded = false;
            try
            {
                Items.Clear();
                removeSucceeded = true;
            }
            catch (Exception)
            {
                ;
            }

            return (removeSucceeded);

        }

        /// <summary>
        /// The new value is appended at the end, so Items keeps the order in which values were
        /// added.
        /// </summary>
        public IFOGBaseResultValue AddBaseResultValue(IFOGBaseResultAddress address, IFOGBaseResultContent content)
        {
            IFOGBaseResultValue value = new FOGBaseResultValue();
            value.Address = address;
            value.Content = content;

            Items.Add(value);

            return value;
        }

        #endregion
    }
}
