using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Exports areas that have a real outline (buildings, roads, greens, waters): the polygon goes
    /// into the model in the calculation spatial reference, and the stored model area replaces the
    /// measured size where it is enabled.
    /// </summary>
    internal abstract class He7AreaWithRealGeometryExporter : He7AreaExporter
    {
        protected He7AreaWithRealGeometryExporter(IFogProject project)
            : base(project)
        {
        }

        protected abstract override EFlaechentyp GetFlaechentyp(string parameterSet);

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(row, Structure.CalculationSpatialReference);
            entity.Flaeche2D = ExportedElement.GetRowValueOrDefault<bool>(row, "RunoffGeneration2D");
        }

        /// <summary>
        /// ModelArea is stored in square metres, so 25000 exports as 2.5 ha.
        /// </summary>
        protected override double GetAreaInHa(IRowBuffer row, out IPoint centroid)
        {
            double area = base.GetAreaInHa(row, out centroid);
            if (ExportedElement.GetRowValueOrDefault<bool>(row, "ModelAreaEnabled"))
            {
                area = ExportedElement.GetRowValueOrDefault<double>(row, "ModelArea") * 0.0001;
            }
            return area;
        }
    }
}
