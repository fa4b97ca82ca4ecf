/*
 * Gives area exporters the ModelArea column of a row multiplied by 0.0001; for example, 25000
 * becomes 2.5.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary
{
    internal abstract class He7AreaWithModelAreaExporter : He7AreaExporter
    {
        protected He7AreaWithModelAreaExporter(IFogProject project) : base(project)
        {
        }

        protected double GetModelArea(IRowBuffer row)
        {
            return ExportedElement.GetRowValueOrDefault<double>(row, "ModelArea") * 0.0001;
        }
    }
}
