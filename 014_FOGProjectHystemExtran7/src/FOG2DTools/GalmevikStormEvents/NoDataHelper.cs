/*
 * Finds an integer no-data value for an ArcGIS raster. It starts from a default chosen by pixel
 * type and replaces it with the raster's own NoDataValue when that is a number, or an array whose
 * first element is a number. The private IsNumber extension checks each boxed value before it is
 * converted.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesRaster;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    public static class NoDataHelper
    {
        /// <summary>
        /// Return the integer no data value for a raster.
        /// </summary>
        public static int GetNoDataValue(IRasterProps rasterProperties) {
            // The default is computed before NoDataValue is read, so an unsupported pixel type
            // throws even when the raster sets its own value.
            int value = GetNoDataValueFromPixelType(rasterProperties.PixelType);
            object noDataValue = rasterProperties.NoDataValue;

            // Convert.ToInt32 rounds fractional values to the nearest integer, with ties going to
            // even, and throws OverflowException outside the int range, for example on a uint of
            // 4294967295.
            if (noDataValue.IsNumber())
                value = System.Convert.ToInt32(noDataValue);
            else
                if (noDataValue is System.Array noDataArray && noDataArray.Length > 0) {
                // Only the first element is used; if it is not numeric, the pixel-type default
                // stays.
                object noDataItem = noDataArray.GetValue(0);
                if (noDataItem.IsNumber())
                    value = System.Convert.ToInt32(noDataItem);
            }

            return value;
        }

        /// <summary>
        /// Return default no data value for pixel type.
        /// </summary>
        /// <exception cref="System.Data.InRowChangingEventException">Thrown for an unsupported pixel type.</exception>
        private static int GetNoDataValueFromPixelType(rstPixelType pixelType) {
            // Each default is the maximum of its integer type, for example 255 for unsigned 8-bit
            // and 32767 for signed 16-bit.
            switch (pixelType) {
                case rstPixelType.PT_UCHAR:
                    return 255;
                case rstPixelType.PT_USHORT:
                    return 65535;
                case rstPixelType.PT_CHAR:
                    return 127;
                case rstPixelType.PT_SHORT:
                    return 32767;
                case rstPixelType.PT_LONG:
                    return int.MaxValue;
                default:
                    throw new System.Data.InRowChangingEventException(string.Format("Unsupported pixel type {0}", pixelType));
            }
        }

        /// <summary>
        /// Returns true if object value is numeric and false otherwise.
        /// </summary>
        private static bool IsNumber(this object value) {
            // A null value matches none of these patterns, so it counts as non-numeric.
            return value is sbyte
                    || value is byte
                    || value is short
                    || value is ushort
                    || value is int
                    || value is uint
                    || value is long
                    || value is ulong
                    || value is float
                    || value is double
                    || value is decimal;
        }
    }
}
