// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceEdit
    {
        void StartEditing(bool withUndoRedo);
        void StopEditing(bool saveEdits);
        void StartEditOperation();
        void StopEditOperation();
        void AbortEditOperation();
        bool IsBeingEdited();
        void HasEdits(ref bool pHasEdits);
        void UndoEditOperation();
        void RedoEditOperation();
        void EnableUndoRedo();
        void DisableUndoRedo();
    }
}
