// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (TableHistogramClass).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Counts the values of a field of a table.</summary>
    public class TableHistogramClass : ITableHistogram, IHistogram, IDataSampling
    {
        public ITable Table { get; set; }
        public string Field { get; set; }
        public string NormField { get; set; }
        public object Sampling { get; set; }
        public int MaxSampleSize { get; set; } = 10000;
        public double SampleRate { get; set; }

        /// <summary>
        /// Sampling, MaxSampleSize and SampleRate are ignored here and every row is read, while in
        /// ArcObjects the histogram samples rows by these settings.
        /// </summary>
        public void GetHistogram(out object doubleArrayValues, out object longArrayFreqs)
        {
            var counts = new SortedDictionary<double, int>();
            int index = Table.FindField(Field);
            int norm = string.IsNullOrEmpty(NormField) ? -1 : Table.FindField(NormField);
            var cursor = Table.Search(null, false);
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                object value = row.get_Value(index);
                if (value == null || value is DBNull) continue;
                double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (norm >= 0)
                {
                    object divisor = row.get_Value(norm);
                    if (divisor == null || divisor is DBNull || Convert.ToDouble(divisor, CultureInfo.InvariantCulture) == 0) continue;
                    number /= Convert.ToDouble(divisor, CultureInfo.InvariantCulture);
                }
                counts.TryGetValue(number, out int count);
                counts[number] = count + 1;
            }
            doubleArrayValues = counts.Keys.ToArray();
            longArrayFreqs = counts.Values.ToArray();
        }
    }
}
