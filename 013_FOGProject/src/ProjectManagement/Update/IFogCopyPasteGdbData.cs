/*
 * Copies the data of a source dataset into a target workspace.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogCopyPasteGdbData
    {
        void CopyPasteGeodatabaseData(IDataset sourceDataset, IWorkspace targetWorkspace);
    }
}
