/*
 * Fills a 2D model boundary object from one geodatabase row. The name is copied, and the geometry
 * becomes a DotSpatial multipolygon in the calculation spatial reference. The integer segment
 * class is turned into text.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using System.Globalization;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for model boundaries.
    /// </summary>
    internal class He7ModelBoundaryExporter : He7IndependentElementExporter<Modellgrenze2DDO>
    {
        /// <inheritdoc />
        public He7ModelBoundaryExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Boundaries.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(Modellgrenze2DDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, He7StructureConstants.Boundaries.NAME);
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row,
                Structure.CalculationSpatialReference);
            // A null segment class becomes 0 and so the text "0", while 12 becomes "12". The
            // invariant culture keeps the text free of culture-specific formatting.
            int intSegmentclass = ExportedElement.GetNullableRowValue<int>(row, He7StructureConstants.Boundaries.SEGMENT_CLASS).GetValueOrDefault();
            entity.Segmentklasse = intSegmentclass.ToString(CultureInfo.InvariantCulture);
        }
    }
}
