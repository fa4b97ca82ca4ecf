/*
 * Copies each rain-raster row into a RegenrasterDO for the native model. The base exporter drives
 * the export and calls Assign once per row. Assign wraps the row in a He7RainRaster parameter set
 * and reads its typed properties.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RainRasterExporter : He7IndependentElementExporter<RegenrasterDO>
    {
        public He7RainRasterExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.RainRaster.ELEMENT_NAME];
        }

        protected override void Assign(RegenrasterDO entity, IRowBuffer row)
        {
            var parameterSet = CreateParameterSet(row);

            entity.Verzeichnispfad = parameterSet.Directory;
            entity.Kommentar = parameterSet.Comment;

            // Missing shifts are stored as 0.0 rather than null, and a missing Extension below is
            // handled the same way.
            entity.X_Verschiebung = parameterSet.XShift ?? 0.0;
            entity.Y_Verschiebung = parameterSet.YShift ?? 0.0;

            entity.Extension = parameterSet.Extension ?? 0.0;

            // A null RepoType casts to a null int?, so the fallback 33 is stored; otherwise its
            // integer value is used. OffsetToUTC is passed through unchanged, null included.
            entity.RepoType = (int?)parameterSet.RepoType ?? 33;
            entity.OffsetToUTC = parameterSet.OffsetToUTC;
        }

        private IHe7RainRaster CreateParameterSet(IRowBuffer row)
        {
            return new He7RainRaster(row, ExportedElement);
        }
    }
}
