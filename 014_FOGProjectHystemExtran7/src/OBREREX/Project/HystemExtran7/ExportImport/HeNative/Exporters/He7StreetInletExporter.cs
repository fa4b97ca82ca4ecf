/*
 * Exports street inlet rows into StrassenablaufDO objects. Identifiers, street and nullable
 * capacity values are copied from fields. The point shape becomes a NetTopologySuite point, first
 * projected to the calculation spatial reference when it is stored in geographic coordinates.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Evdania.Extran.Data.DataObjects;

using NetTopologySuite.Geometries;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов дождеприёмников.
    /// </summary>
    internal sealed class He7StreetInletExporter : He7IndependentElementExporter<StrassenablaufDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7StreetInletExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7StreetInletExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Inlets"];
        }

        /// <summary>
        /// Базовое сопоставление перенесённых значений полей на свойства объекта HE7.
        /// </summary>
        protected override void Assign(StrassenablaufDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "InletID");
            entity.Anschlussschacht = ExportedElement.GetRowValue<string>(row, "ManholeConnection");
            entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
            // Surface area and sewer capacity stay null when their fields are empty.
            entity.Oberflaeche = ExportedElement.GetNullableRowValue<double>(row, "SurfaceArea");
            entity.Schluckvermoegen = ExportedElement.GetNullableRowValue<double>(row, "QmaxToSewer");

            var geometry = ((IFeatureBuffer)row).Shape;
            // Only geographic shapes are projected, and projected ones are used as they are. A
            // null shape makes the ?. test false, so the null geometry passes through, and the as
            // cast yields null.
            var point = (geometry?.SpatialReference is IGeographicCoordinateSystem ?
                             geometry.CopyAndProject(Structure.CalculationSpatialReference) :
                             geometry) as IPoint;

            // A missing or non-point shape leaves Geometry unassigned.
            if (point != null)
            {
                entity.Geometry = new NetTopologySuite.Geometries.Point(point.X, point.Y);
            }
        }
    }
}
