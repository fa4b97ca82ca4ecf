/*
 * Computes a feature's area in hectares, rounded to four decimals. A missing or empty shape gives
 * 0, and a shape in a geographic coordinate system is first projected into the given calculation
 * reference.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal static class AreaHelper
    {
        public static double GetAreaInHa(IRowBuffer row, ISpatialReference calculationSpatialReference)
        {
            var geometry = ((IFeatureBuffer)row).Shape;
            if (geometry.IsNullOrEmpty())
                return 0;
            // A geographic shape is projected first, because its raw area would be in squared
            // angular units. The area is multiplied by 0.0001 and rounded as a decimal, for
            // example 12,345.678 becomes 1.2345678 and then 1.2346.
            return (double) Math.Round((decimal) (((IArea) (geometry.SpatialReference is IGeographicCoordinateSystem
                                                     ? geometry.CopyAndProject(calculationSpatialReference)
                                                     : geometry)).Area*0.0001), 4);
        }
    }
}
