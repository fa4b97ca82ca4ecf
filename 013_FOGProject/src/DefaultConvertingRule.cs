/*
 * Converts single field values taken from an external row into values fit for a target geodatabase
 * field, applying domain lookup, type conversion, string truncation and default substitution.
 * DefaultConvertingRule.ConvertFieldValue decides whether a value is copied, looked up in the
 * target domain or passed through ConvertValue. ConvertValue does the per-type work and also backs
 * the two subclasses. MappedValueConvertingRule replaces each value through a fixed dictionary
 * before conversion. MultiplicationRule scales numeric input by a constant factor.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Utilities;

namespace FOG.Project
{
    /// <summary>
    /// Base rule; the subclasses override ConvertFieldValue but reuse the static ConvertValue for
    /// the final type step.
    /// </summary>
    public class DefaultConvertingRule 
    {
        /// <summary>
        /// Takes only the first step that yields a non-null result (domain lookup, then conversion
        /// or copy), then trims strings and falls back to the target default.
        /// </summary>
        public virtual object ConvertFieldValue(
            object value, IField sourceField, IField targetField, bool tryToConvertValues)
        {
            object res = null;
            // A string source meeting a target with a domain is first looked up by name in that
            // domain; a null result falls through to the normal path below.
            if (targetField.Domain != null && sourceField.Type == esriFieldType.esriFieldTypeString)
            {
                res = GdbUtils.GetDomainValueByName(
                    TrimNullTerminatorFromString(value as string),
                    targetField.Domain, true);
            }
            if (res == null)
            {
                if (sourceField.Type != targetField.Type)
                {
                    // With mismatched types and tryToConvertValues false, res stays null and the
                    // value ends up as the target default or null.
                    if (tryToConvertValues)
                    {
                        res = ConvertValue(value, targetField);
                    }
                }
                else
                {
                    if (sourceField.Type == esriFieldType.esriFieldTypeString)
                    {
                        res = TrimNullTerminatorFromString(value as string);
                    }
                    else
                    {
                        res = value;
                    }
                }
            }
            if (res != null)
            {
                // Truncation only runs when the source is declared longer than the target: a
                // 50-character source and 10-character target turn "ABCDEFGHIJKL" into
                // "ABCDEFGHIJ".
                if (targetField.Type == esriFieldType.esriFieldTypeString
                    && sourceField.Length > targetField.Length)
                {
                    string sRes = res.ToString();
                    if (sRes.Length > targetField.Length)
                    {
                        res = sRes.Substring(0, targetField.Length);
                    }
                }
            }

            // The target default replaces a null result, so a failed or skipped conversion still
            // writes the field's default.
            if (res.IsNull() && !targetField.DefaultValue.IsNull())
            {
                res = targetField.DefaultValue;
            }

            return res;
        }

        /// <summary>
        /// Trim null terminator at the end of the string.
        /// </summary>
        /// <param name="input">String to trim terminator from</param>
        /// <returns></returns>
        private static string TrimNullTerminatorFromString(string input)
        {
            // Null and empty input is returned unchanged so the TrimEnd call never runs on null.
            if (string.IsNullOrEmpty(input)) return input;

            return input.TrimEnd('\0');
        }

        /// <summary>
        /// Throws what Convert.ChangeType throws for unparsable text, so callers see format or
        /// overflow errors for the Date, Double, Single, Int16 and OID cases.
        /// </summary>
        public static object ConvertValue(object value, IField targetField)
        {
            object res = null;
            if (value is IConvertible)
            {

                // Blank or whitespace-only strings are treated as missing rather than parsed, so "
                // " gives null before the nullability check.
                if ((value is string) && ((((string)value).Trim()).Length == 0))
                {
                    res = null;
                }
                else
                {
                    switch (targetField.Type)
                    {
                        case esriFieldType.esriFieldTypeDate:
                            res = Convert.ChangeType(value, TypeCode.DateTime);
                            break;
                        case esriFieldType.esriFieldTypeDouble:
                        case esriFieldType.esriFieldTypeInteger:
                        case esriFieldType.esriFieldTypeSingle:
                            // "True" and "False" (case-insensitive) become 1 and 0 before the
                            // numeric conversion: "true" into a Double field yields 1.0.
                            if (value is string)
                            {
                                if (string.Equals((string)value, bool.TrueString, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    res = 1;
                                }
                                else if (string.Equals((string)value, bool.FalseString, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    res = 0;
                                }
                            }
                            if (res != null)
                            {
                                value = res;
                            }
                            if (targetField.Type == esriFieldType.esriFieldTypeDouble)
                            {
                                res = Convert.ChangeType(value, TypeCode.Double);
                            }
                            else if (targetField.Type == esriFieldType.esriFieldTypeSingle)
                            {
                                res = Convert.ChangeType(value, TypeCode.Single);
                            }
                            else if (targetField.Type == esriFieldType.esriFieldTypeInteger)
                            {
                                // Integer fields go through the ToInteger extension with -1 passed
                                // as its argument, not through Convert.ChangeType.
                                res = value.ToInteger(-1);
                            }
                            break;
                        // Small integer fields map true to -1 and false to 0, both from text and
                        // from bool values.
                        case esriFieldType.esriFieldTypeSmallInteger:
                            if (value is string)
                            {
                                if (String.Equals((string)value, bool.TrueString, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    res = (short)-1;
                                }
                                else if (String.Equals((string)value, bool.FalseString, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    res = (short)0;
                                }
                                else
                                {
                                    res = value.ToShort(0);
                                }
                            }
                            else if (value is bool)
                            {
                                res = (short)((bool)value ? -1 : 0);
                            }
                            else
                            {
                                res = Convert.ChangeType(value, TypeCode.Int16);
                            }
                            break;
                        case esriFieldType.esriFieldTypeOID:
                            res = Convert.ChangeType(value, TypeCode.Int32);
                            break;
                        case esriFieldType.esriFieldTypeString:
                            res = Convert.ChangeType(value, TypeCode.String);
                            if (res != null) //trim Null Terminator from database string.
                            {
                                res = TrimNullTerminatorFromString(res as string);
                            }
                            // String targets are cut to the field length: a length of 5 turns
                            // 12345.678 into "12345".
                            if (res != null && targetField.Length < ((string) res).Length)
                            {
                                res = ((string) res).Substring(0, targetField.Length);
                            }
                            break;
                        // Target types not listed here, such as geometry or blob, always convert
                        // to null.
                        default:
                            res = null;
                            break;
                    }
                }
            }

            // Only non-nullable fields get their default here; nullable fields keep null.
            if (res.IsNull() && !targetField.IsNullable)
            {
                res = targetField.DefaultValue;
            }

            return res;
        }
    }

    /// <summary>
    /// Replaces each incoming value by a looked-up one from a fixed table, then converts it to the
    /// target type.
    /// </summary>
    internal class MappedValueConvertingRule : DefaultConvertingRule
    {
        private readonly Dictionary<System.Object, System.Object> m_mapping = new Dictionary<System.Object, System.Object>();

        public MappedValueConvertingRule(System.Collections.IDictionary mapping)
        {
            if (mapping == null)
            {
                throw new ArgumentNullException("mapping");
            }
            // Copies the given entries into a private dictionary; a repeated key throws from
            // Dictionary.Add.
            foreach (System.Collections.DictionaryEntry iter in mapping)
            {
                m_mapping.Add(iter.Key, iter.Value);
            }
        }

        public override Object ConvertFieldValue(
            object value, IField sourceField, IField targetField, bool tryToConvertValues)
        {
            // Through the non-generic IDictionary indexer, a key absent from the table yields null
            // rather than throwing; a null input uses the target default as the value to convert.
            object mappedValue = value != null ? ((System.Collections.IDictionary)m_mapping)[value] : targetField.DefaultValue;
            return ConvertValue(mappedValue, targetField);
        }
    }

    /// <summary>
    /// Multiplies numeric input by a constant and converts the product to the target type.
    /// </summary>
    internal class MultiplicationRule : DefaultConvertingRule
    {
        private readonly double m_factor;

        /// <summary>
        /// Any factor that is not IConvertible or fails to convert leaves a factor of 1, so values
        /// pass through unscaled.
        /// </summary>
        public MultiplicationRule(object factor)
        {
            if (factor is IConvertible)
            {
                try
                {
                    m_factor = Convert.ToDouble(factor);
                }
                catch
                {  //conversion can throw OverflowException or InvalidCastException
                    m_factor = 1;
                }
            }
            else
            {
                m_factor = 1;
            }
        }

        public override object ConvertFieldValue(
            object value, IField sourceField, IField targetField, bool tryToConvertValues)
        {
            double fieldValue;
            // Null input is still routed through ConvertValue so non-nullable targets receive
            // their default.
            if (value.IsNull())
            {
                return ConvertValue(null, targetField);
            }
            try
            {
                fieldValue = Convert.ToDouble(value);
            }
            catch
            {  //conversion can throw OverflowException or InvalidCastException
                return ConvertValue(null, targetField);
            }
            // With a factor of 2.5, an input of 4 becomes 10.0, which ConvertValue then fits to
            // the target type.
            fieldValue = fieldValue * m_factor;
            return ConvertValue(fieldValue, targetField);
        }
    }
}
