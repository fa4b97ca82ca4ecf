/*
 * Exports runoff barriers as Abflusshindernis2DDO entities. Each row's name is copied, and its
 * ESRI polygon is converted into a multipolygon in the calculation spatial reference.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7RunoffBarrierExporter : He7IndependentElementExporter<Abflusshindernis2DDO>
    {
        public He7RunoffBarrierExporter(IFogProject project)
            : base(project)
        {
            // The element is looked up under the Buildings2D key, so barrier rows come from that
            // table.
            ExportedElement = Structure[He7StructureConstants.Buildings2D.ELEMENT_NAME];
        }

        protected override void Assign(Abflusshindernis2DDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row, Structure.CalculationSpatialReference);
        }
    }
}
