using System;
using System.Globalization;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Number rules of a <see cref="FogNumericControl"/>: range, parsing and printing, seen
    /// through boxed values so the control does not depend on the number type.
    /// </summary>
    internal abstract class FogNumericControlFormat
    {
        protected FogNumericControlFormat(FogNumericControl.NumericType type)
        {
            Type = type;
        }

        public FogNumericControl.NumericType Type { get; private set; }

        /// <summary>
        /// Number of decimals shown; -1 prints the value as it is. Only fractional types use it.
        /// </summary>
        public int Precision { get; set; }

        public abstract object Min { get; set; }

        public abstract object Max { get; set; }

        /// <summary>
        /// Returns the boxed number the text stands for, or null when the text is empty or no
        /// number of this type.
        /// </summary>
        public abstract object Parse(string text);

        /// <summary>
        /// Converts any number (or number text) to this type; null stays null.
        /// </summary>
        public abstract object ConvertValue(object value);

        public abstract bool IsInRange(object value);

        /// <summary>
        /// Moves a value into the range: below Min gives Min, above Max gives Max.
        /// </summary>
        public abstract object Clamp(object value);

        public abstract string ToText(object value);

        public static FogNumericControlFormat Create(FogNumericControl.NumericType type)
        {
            switch (type)
            {
                case FogNumericControl.NumericType.Short:
                    return new FogNumericControlShortFormat();
                case FogNumericControl.NumericType.Integer:
                    return new FogNumericControlIntegerFormat();
                case FogNumericControl.NumericType.Long:
                    return new FogNumericControlLongFormat();
                default:
                    return new FogNumericControlDoubleFormat();
            }
        }
    }

    /// <summary>
    /// Typed base of the number formats.
    /// </summary>
    internal abstract class FogNumericControlFormat<T> : FogNumericControlFormat
        where T : struct, IComparable<T>
    {
        protected FogNumericControlFormat(FogNumericControl.NumericType type)
            : base(type)
        {
            Precision = -1;
        }

        protected T TypedMin { get; set; }

        protected T TypedMax { get; set; }

        protected abstract void ResetMin();

        protected abstract void ResetMax();

        public abstract T? TryParseToType(string valueToParse);

        public abstract T ConvertToType(object value);

        public abstract string TypedValueToString(T value);

        /// <summary>
        /// Empty text is no value; otherwise the trimmed text goes to the parser.
        /// </summary>
        protected T? TryParse(string valueToParse, Func<string, T?> parser)
        {
            if (string.IsNullOrWhiteSpace(valueToParse))
            {
                return null;
            }
            return parser(valueToParse.Trim());
        }

        public override object Min
        {
            get { return TypedMin; }
            set
            {
                if (value == null)
                {
                    ResetMin();
                }
                else
                {
                    try
                    {
                        TypedMin = ConvertToType(value);
                    }
                    catch (OverflowException)
                    {
                        // A bound beyond the type (such as 1e6 for a short) means the type's own.
                        ResetMin();
                    }
                }
            }
        }

        public override object Max
        {
            get { return TypedMax; }
            set
            {
                if (value == null)
                {
                    ResetMax();
                }
                else
                {
                    try
                    {
                        TypedMax = ConvertToType(value);
                    }
                    catch (OverflowException)
                    {
                        // A bound beyond the type (such as 1e6 for a short) means the type's own.
                        ResetMax();
                    }
                }
            }
        }

        public override object Parse(string text)
        {
            return TryParseToType(text);
        }

        public override object ConvertValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            var text = value as string;
            if (text != null)
            {
                return TryParseToType(text);
            }
            try
            {
                return ConvertToType(value);
            }
            catch (OverflowException)
            {
                // A number beyond the type (such as 40000 for a short) becomes the type's
                // nearest bound, which Clamp then narrows to the range.
                T min = TypedMin;
                T max = TypedMax;
                ResetMin();
                ResetMax();
                T typeBound = System.Convert.ToDouble(value) < 0 ? TypedMin : TypedMax;
                TypedMin = min;
                TypedMax = max;
                return typeBound;
            }
        }

        public override bool IsInRange(object value)
        {
            if (value == null)
            {
                return true;
            }
            T typed = ConvertToType(value);
            return typed.CompareTo(TypedMin) >= 0 && typed.CompareTo(TypedMax) <= 0;
        }

        public override object Clamp(object value)
        {
            if (value == null)
            {
                return null;
            }
            T typed = ConvertToType(value);
            if (typed.CompareTo(TypedMin) < 0)
            {
                return TypedMin;
            }
            if (typed.CompareTo(TypedMax) > 0)
            {
                return TypedMax;
            }
            return typed;
        }

        public override string ToText(object value)
        {
            return value == null ? string.Empty : TypedValueToString(ConvertToType(value));
        }
    }

    /// <summary>
    /// Concrete number implementation for Double
    /// </summary>
    internal sealed class FogNumericControlDoubleFormat : FogNumericControlFormat<Double>
    {
        public FogNumericControlDoubleFormat()
            : base(FogNumericControl.NumericType.Double)
        {
            ResetMax();
            ResetMin();
        }

        protected override void ResetMin()
        {
            TypedMin = double.MinValue;
        }

        protected override void ResetMax()
        {
            TypedMax = double.MaxValue;
        }

        public override Double? TryParseToType(string valueToParse)
        {
            return TryParse(valueToParse, (v) =>
            {
                Double parsed;
                if (Double.TryParse(v, NumberStyles.Any, CultureInfo.CurrentCulture, out parsed)
                    && !Double.IsNaN(parsed) && !Double.IsInfinity(parsed))
                {
                    return parsed;
                }
                return null;
            });
        }

        public override Double ConvertToType(object value)
        {
            return System.Convert.ToDouble(value);
        }

        /// <summary>
        /// With a precision of 0 or more the value is rounded to that many decimals.
        /// </summary>
        public override string TypedValueToString(Double value)
        {
            if (Precision >= 0)
            {
                return Math.Round(value, Math.Min(Precision, 15)).ToString("F" + Precision, CultureInfo.CurrentCulture);
            }
            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
