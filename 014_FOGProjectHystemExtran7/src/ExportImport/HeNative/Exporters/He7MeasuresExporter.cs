/*
 * Fills a measure data object from one geodatabase row. The name is copied, and the row geometry
 * becomes a DotSpatial multipolygon in the structure's calculation spatial reference. The two
 * nullable columns fall back to 0 and false when the cell is empty.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for measures.
    /// </summary>
    internal class He7MeasuresExporter : He7IndependentElementExporter<GelaendeaenderungDO>
    {
        /// <inheritdoc />
        public He7MeasuresExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Measures.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(GelaendeaenderungDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, He7StructureConstants.Measures.NAME);
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row,
                Structure.CalculationSpatialReference);
            // GetValueOrDefault turns a null ELEVATION_CHANGE into 0.0 and a null IS_ABSOLUTE into
            // false, so the entity cannot tell an empty cell from an explicit 0 or false.
            entity.Hoehenaenderung =
                ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.Measures.ELEVATION_CHANGE).GetValueOrDefault();
            entity.Absolut =
                ExportedElement.GetNullableRowValue<bool>(row, He7StructureConstants.Measures.IS_ABSOLUTE).GetValueOrDefault();
        }
    }
}
