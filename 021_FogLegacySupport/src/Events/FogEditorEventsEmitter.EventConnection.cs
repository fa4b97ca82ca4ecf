/*
 * Subscribes an emitter to the edit session events of an editor and detaches them again. The
 * constructor attaches eight handlers through IEditEvents_Event and six more through
 * IEditEvents2_Event. Release removes exactly these fourteen, so a subscription added here must
 * also be listed there; a handler left attached stays reachable from the editor and keeps being
 * called.
 */
using ESRI.ArcGIS.Editor;

namespace Fog.LegacySupport.Events
{
    /// <summary>
    /// Connection of the emitter to the events of the editor.
    /// </summary>
    internal sealed partial class FogEditorEventsEmitter
    {
        public FogEditorEventsEmitter(IEditor editor)
        {
            // The editor is kept so that Release casts the same object again. It isn't checked for
            // null: a null editor makes both casts null, and nothing is attached.
            m_editor = editor;

            var events = m_editor as IEditEvents_Event;
            if (events != null)
            {
                events.OnUndo += FOGEditorEvents_OnUndo;
                events.OnRedo += FOGEditorEvents_OnRedo;
                events.OnStartEditing += FOGEditorEvents_OnStartEditing;
                events.OnStopEditing += FOGEditorEvents_OnStopEditing;
                events.OnSelectionChanged += FOGEditorEvents_OnSelectionChanged;
                events.OnCreateFeature += FOGEditorEvents_OnCreateFeature;
                events.OnChangeFeature += FOGEditorEvents_OnChangeFeature;
                events.OnDeleteFeature += FOGEditorEvents_OnDeleteFeature;
            }

            // Each event interface is checked on its own, so an editor that offers only one of the
            // two still gets that interface's handlers.
            var events2 = m_editor as IEditEvents2_Event;
            if (events2 != null)
            {
                events2.BeforeStopEditing += FOGEditorEvents_BeforeStopEditing;
                events2.OnSaveEdits += FOGEditorEvents_OnSaveEdits;
                events2.OnStartOperation += FOGEditorEvents_OnStartOperation;
                events2.BeforeStopOperation += FOGEditorEvents_BeforeStopOperation;
                events2.OnStopOperation += FOGEditorEvents_OnStopOperation;
                events2.OnAbort += FOGEditorEvents_OnAbort;
            }
        }

        /// <summary>
        /// Detaches the handlers from the editor.
        /// </summary>
        private void Release()
        {
            // The handlers stay attached until Release runs. It repeats the constructor's casts,
            // so the same interfaces decide what is detached.
            var events = m_editor as IEditEvents_Event;
            if (events != null)
            {
                events.OnUndo -= FOGEditorEvents_OnUndo;
                events.OnRedo -= FOGEditorEvents_OnRedo;
                events.OnStartEditing -= FOGEditorEvents_OnStartEditing;
                events.OnStopEditing -= FOGEditorEvents_OnStopEditing;
                events.OnSelectionChanged -= FOGEditorEvents_OnSelectionChanged;
                events.OnCreateFeature -= FOGEditorEvents_OnCreateFeature;
                events.OnChangeFeature -= FOGEditorEvents_OnChangeFeature;
                events.OnDeleteFeature -= FOGEditorEvents_OnDeleteFeature;
            }

            var events2 = m_editor as IEditEvents2_Event;
            if (events2 != null)
            {
                events2.BeforeStopEditing -= FOGEditorEvents_BeforeStopEditing;
                events2.OnSaveEdits -= FOGEditorEvents_OnSaveEdits;
                events2.OnStartOperation -= FOGEditorEvents_OnStartOperation;
                events2.BeforeStopOperation -= FOGEditorEvents_BeforeStopOperation;
                events2.OnStopOperation -= FOGEditorEvents_OnStopOperation;
                events2.OnAbort -= FOGEditorEvents_OnAbort;
            }
        }
    }
}
