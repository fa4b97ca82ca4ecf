/*
 * Adds to the runtime import parameters a step limit, map spatial reference, value conversion flag
 * and import workspace.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogProjectDataImportParameters : IFogProjectDataImportRuntimeParameters
    {
        int MaxStepsToImport { get; set; }

        ISpatialReference MapSpatialReference { get; set; }

        bool TryToConvertValues { get; set; }

        IFogProjectDataImportWorkspace ImportWorkspace { get; set; }
    }
}
