using System;
using FOG.Project.Customization;

namespace Fog.Extension.Customization.DynamicLayer
{
    /// <summary>
    /// Container for values that change in time based on given time index
    /// </summary>
    public abstract class DataStorageByTime
    {
        /// <summary>
        /// Returns the value for a time step; implementations decide what happens for unknown
        /// steps.
        /// </summary>
        public abstract bool TryGetValue(long timeMoment, out object value);
        /// <summary>
        /// Adds every stored value to the histogram; values must convert to double, and text that
        /// is no number is left out.
        /// </summary>
        public abstract void AddFriquenciesToHystogram(DynamicResultHystogram hystogram);

        /// <summary>
        /// Converts a stored value for the histogram; false for text that is no number.
        /// </summary>
        protected static bool TryGetHystogramValue(object value, out double number)
        {
            string text = value as string;
            if (text != null)
            {
                return double.TryParse(text, out number);
            }
            number = Convert.ToDouble(value);
            return true;
        }

        public static MultiValueDataStorage MakeVariableDataStorage()
        {
            return new MultiValueDataStorage();
        }

        public static ConstantDataStorage MakeConstantDataStorage()
        {
            return new ConstantDataStorage();
        }
    }
}
