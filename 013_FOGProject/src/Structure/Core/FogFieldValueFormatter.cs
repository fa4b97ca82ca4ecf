/*
 * Normalizes scalar field values on read and write, rounding doubles to the field's decimal places
 * through one shared instance created lazily.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class FogFieldValueFormatter
    {
        private static FogFieldValueFormatter m_instance;
        public static FogFieldValueFormatter Default
        {
            get 
            {
                if (m_instance == null)
                {
                    m_instance = new FogFieldValueFormatter();
                }
                return m_instance;
            }
        }

        public object FormatScalarValue(object value, IFogField field)
        {
            if (field == null)
                return value;

            // Only double fields with non-negative DecimalPlaces are rounded; for example, 3.14159
            // with two places becomes 3.14. A value that does not convert to double comes back as
            // null.
            if (field.ESRIFieldType == esriFieldType.esriFieldTypeDouble && field.DecimalPlaces >= 0)
            {
                var d = value.ToNullableDouble();
                if (d.HasValue)
                    d = Math.Round(d.Value, (int)field.DecimalPlaces);

                return d;
            }

            return value;
        }

        /// <summary>
        /// A field that does not implement IFogField becomes null here, so its value passes through
        /// unchanged.
        /// </summary>
        public object FormatScalarValue(object value, IDbSetField field)
        {
            return FormatScalarValue(value, field as IFogField);
        }
    }
}
