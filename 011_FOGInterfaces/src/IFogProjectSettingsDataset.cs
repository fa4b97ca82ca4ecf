/*
 * Exposes the task collection held by the project settings dataset.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogProjectSettingsDataset
    {
        IFOGTasks Tasks { get; }
    }
}
