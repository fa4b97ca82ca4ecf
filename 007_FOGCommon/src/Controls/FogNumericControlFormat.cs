/*
 * Supplies the Int16, Int32 and Int64 versions of the generic numeric-control format. Each
 * constructor passes its numeric type to the base class and then sets TypedMin and TypedMax to the
 * full range of that type. Parsing, conversion and display all use the current culture, so text is
 * read and written with the user's own separators. TryParseToType hands the raw string to the base
 * TryParse, together with a delegate that returns the parsed value or null when parsing fails.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Globalization;
using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>   
    /// Concrete number implementation for Int16
    /// </summary>
    internal sealed class FogNumericControlShortFormat : FogNumericControlFormat<Int16>
    {
        public FogNumericControlShortFormat()
            : base(FogNumericControl.NumericType.Short)
        {
            // Widens the bounds to the full Int16 range, from -32768 to 32767, so that no value
            // the type can hold is out of range by default.
            ResetMax();
            ResetMin();
        }

        #region internal implementation providers

        protected override void ResetMin()
        {
            // Int16
            TypedMin = short.MinValue;
        }

        protected override void ResetMax()
        {
            // Int16
            TypedMax = short.MaxValue;
        }

        /// <summary>
        /// The base TryParse receives both the string and this delegate, and the delegate does only
        /// the type-specific parsing.
        /// </summary>
        public override Int16? TryParseToType(string valueToParse)
        {
            return TryParse(valueToParse, (v) =>
            {
                Int16 parsed;
                // NumberStyles.Any accepts surrounding whitespace, signs, group separators and a
                // currency symbol. Text outside the Int16 range fails here, so "40000" gives null
                // rather than a wrapped value.
                if (Int16.TryParse(v, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed))
                {
                    return parsed;
                }
                return null;
            });
        }

        /// <summary>
        /// Convert.ToInt16 rounds a double to the nearest even integer, so 2.5 becomes 2. A value
        /// outside the Int16 range throws OverflowException instead of being clamped.
        /// </summary>
        public override Int16 ConvertToType(object value)
        {
            // Int16
            return Convert.ToInt16(value);
        }

        /// <summary>
        /// Uses the same culture as parsing, so the string this returns can be parsed back.
        /// </summary>
        public override string TypedValueToString(Int16 value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }

    /// <summary>
    /// Concrete number implementation for Int32
    /// </summary>
    internal sealed class FogNumericControlIntegerFormat : FogNumericControlFormat<Int32>
    {
        public FogNumericControlIntegerFormat()
            : base(FogNumericControl.NumericType.Integer) 
        {
            // Sets the bounds to the full Int32 range, just as the Int16 constructor does.
            ResetMax();
            ResetMin();
        }

        #region internal implementation providers

        protected override void ResetMin()
        {
            // Int32
            TypedMin = int.MinValue;
        }

        protected override void ResetMax()
        {
            // Int32
            TypedMax = int.MaxValue;
        }

        public override Int32? TryParseToType(string valueToParse)
        {
            return TryParse(valueToParse, (v) =>
            {
                Int32 parsed;
                // As with Int16, text that is numeric but too large for Int32, such as
                // "3000000000", fails and gives null.
                if (Int32.TryParse(v, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed))
                {
                    return parsed;
                }
                return null;
            });
        }

        public override Int32 ConvertToType(object value)
        {
            // Throws OverflowException for values outside the Int32 range and rounds fractions to
            // the nearest even integer.
            return Convert.ToInt32(value);
        }

        public override string TypedValueToString(Int32 value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }

    /// <summary>
    /// Concrete number implementation for Int64
    /// </summary> 
    internal sealed class FogNumericControlLongFormat : FogNumericControlFormat<Int64>
    {
        public FogNumericControlLongFormat()
            : base(FogNumericControl.NumericType.Long) 
        {
            // Sets the bounds to the full Int64 range.
            ResetMax();
            ResetMin();
        }

        #region internal implementation providers

        protected override void ResetMin()
        {
            // Int64
            TypedMin = Int64.MinValue;
        }

        protected override void ResetMax()
        {
            // Int64
            TypedMax = Int64.MaxValue;
        }

        public override Int64? TryParseToType(string valueToParse)
        {
            return TryParse(valueToParse, (v) =>
            {
                Int64 parsed;
                // Only text that fits in Int64 is accepted; anything larger yields null.
                if (Int64.TryParse(v, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed))
                {
                    return parsed;
                }
                return null;
            });
        }

        public override Int64 ConvertToType(object value)
        {
            // Values beyond the Int64 range, such as a large double or decimal, throw
            // OverflowException.
            return Convert.ToInt64(value);
        }

        public override string TypedValueToString(Int64 value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
