using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Rebuilds the attribute indexes of tables.
    /// </summary>
    public interface IAttributeIndicesUpdater
    {
        /// <summary>
        /// Updates every table of the workspace.
        /// </summary>
        void BatchUpdate(IWorkspace workspace);

        void Update(IDataset dataset);
    }
}
