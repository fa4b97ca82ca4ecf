using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Receives the editor events an emitter relays from the host's editor.
    /// </summary>
    public interface IFogEditorEventsConsumer
    {
        void OnUndo();

        void OnRedo();

        void OnSelectionChanged();

        void OnStartEditing();

        void BeforeStopEditing(bool save);

        void OnStopEditing(bool save);

        void OnSaveEdits();

        void OnChangeFeature(IObject involvedObject);

        void OnCreateFeature(IObject involvedObject);

        void OnDeleteFeature(IObject involvedObject);

        void OnStartOperation();

        void BeforeStopOperation();

        void OnStopOperation();

        void OnAbortOperation();
    }
}
