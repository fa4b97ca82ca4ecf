// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (FieldValues).
using System;
using System.Globalization;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Turns a value into what a field of the given type stores.</summary>
    internal static class FieldValues
    {
        public static object Coerce(IField field, object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeOID: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeSingle: return Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDouble: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDate: return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeString:
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    if (field.Length > 0 && text.Length > field.Length)
                        throw new ArgumentException($"The value is longer than the field {field.Name} allows ({field.Length}).");
                    return text;
                case esriFieldType.esriFieldTypeGUID:
                case esriFieldType.esriFieldTypeGlobalID:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeGeometry:
                    if (!(value is IGeometry)) throw new ArgumentException("The value is not a geometry.");
                    return value;
                default:
                    return value;
            }
        }
    }
}
