using System;
using System.Globalization;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Converts field and property values (which may be null or DBNull) to typed values.
    /// </summary>
    public static class FogValuesConverter
    {
        private static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// Converts a value to T; null, DBNull and values that don't convert give the default.
        /// </summary>
        public static T ToType<T>(this object value, T defaultValue)
        {
            if (IsNull(value))
            {
                return defaultValue;
            }
            if (value is T)
            {
                return (T)value;
            }
            try
            {
                Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (targetType.IsEnum)
                {
                    var text = value as string;
                    object enumValue = text != null
                        ? Enum.Parse(targetType, text, true)
                        : Enum.ToObject(targetType, Convert.ChangeType(value, Enum.GetUnderlyingType(targetType), CultureInfo.InvariantCulture));
                    return (T)enumValue;
                }
                return (T)Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (InvalidCastException)
            {
                return defaultValue;
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
            catch (ArgumentException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Converts a value to T; null, DBNull and values that don't convert give null.
        /// </summary>
        public static T? ToNullableType<T>(this object value) where T : struct
        {
            if (IsNull(value))
            {
                return null;
            }
            return ToType<T?>(value, null);
        }

        /// <summary>
        /// Converts a value to double; without a default, no value gives double.MinValue, which
        /// the callers test as "no value" (callers that want 0 pass it).
        /// </summary>
        public static double ToDouble(this object value, double defaultValue = double.MinValue)
        {
            return ToType(value, defaultValue);
        }

        public static double? ToNullableDouble(this object value)
        {
            return ToNullableType<double>(value);
        }

        /// <summary>
        /// A level is valid unless it is NaN or one of the unset values double.MinValue and
        /// double.MaxValue.
        /// </summary>
        public static bool IsLevelValid(this double level)
        {
            return FogBaseValidator.IsLevelValid(level);
        }

        public static short ToShort(this object value, short defaultValue = 0)
        {
            return ToType(value, defaultValue);
        }

        public static int ToInteger(this object value, int defaultValue = 0)
        {
            return ToType(value, defaultValue);
        }

        public static int? ToNullableInteger(this object value)
        {
            return ToNullableType<int>(value);
        }

        /// <summary>
        /// Numbers count as true when not 0; text "true"/"false" (any case) as written.
        /// </summary>
        public static bool ToBoolean(this object value, bool defaultValue = false)
        {
            return ToNullableBoolean(value) ?? defaultValue;
        }

        public static bool? ToNullableBoolean(this object value)
        {
            if (IsNull(value))
            {
                return null;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            var text = value as string;
            if (text != null)
            {
                bool parsed;
                if (bool.TryParse(text.Trim(), out parsed))
                {
                    return parsed;
                }
                double number;
                if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                {
                    return number != 0;
                }
                return null;
            }
            double? numeric = ToNullableDouble(value);
            return numeric.HasValue ? numeric.Value != 0 : (bool?)null;
        }

        public static T ToEnum<T>(this object value, T defaultValue) where T : struct
        {
            return ToNullableEnum<T>(value) ?? defaultValue;
        }

        /// <summary>
        /// Converts a number or an enum name to the enum; null when it is neither.
        /// </summary>
        public static T? ToNullableEnum<T>(this object value) where T : struct
        {
            return ToNullableType<T>(value);
        }

        /// <summary>
        /// A measurement status field; no value (or one that doesn't convert) is NoValue.
        /// </summary>
        public static fogMeasurementTypes ToMeasurementType(this object value)
        {
            return ToEnum(value, fogMeasurementTypes.NoValue);
        }

        /// <summary>
        /// A duration as "d.hh:mm:ss" (days only when there are any).
        /// </summary>
        public static string TimeSpanToString(this TimeSpan value)
        {
            return value.ToString("c", CultureInfo.InvariantCulture);
        }

        public static TimeSpan TimeSpanFromString(this string text)
        {
            return TimeSpan.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
