// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IEditor).
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// Holds only a few of IEditor's members. The selection and undo/redo members of the ArcObjects
    /// interface are not declared.
    /// </summary>
    public interface IEditor
    {
        IWorkspace EditWorkspace { get; }
        esriEditState EditState { get; }
        IMap Map { get; }
        ESRI.ArcGIS.ArcMapUI.IAppDisplay Display { get; }
        IApplication Parent { get; }
        void StartEditing(IWorkspace Workspace);
        void StopEditing(bool saveChanges);
        void StartOperation();
        void StopOperation(string menuText);
        void AbortOperation();
    }
}
