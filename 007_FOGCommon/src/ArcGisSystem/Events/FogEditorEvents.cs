/*
 * Passes the host editor's edit events on as this class's own events. The constructor subscribes
 * private handlers to the editor's two event interfaces, and each handler goes through Raise,
 * which checks CanHandleEvent before calling subscribers and traces any exception instead of
 * letting it return to the editor. Release detaches the same handlers and drops the editor and
 * extension, after which nothing more is raised.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    /// <summary>
    /// Events of the host's editor, raised straight from its own events, and only while the
    /// extension is enabled and the workspace edited is the current project's. Handler errors are
    /// traced and never reach the host.
    /// </summary>
    public sealed class FogEditorEvents : IFogEditorEvents, IDisposable
    {
        /// <summary>
        /// Both fields are null after Release, which CanHandleEvent reads as no longer passing
        /// events on.
        /// </summary>
        private IEditor m_editor;
        private IBelnoTra m_extension;

        /// <summary>
        /// Subscribers run inside the editor's own event call, so the editor waits until they
        /// return.
        /// </summary>
        public event IFOGEditorEvents_OnUndoEventHandler OnUndo;
        public event IFOGEditorEvents_OnRedoEventHandler OnRedo;
        public event IFOGEditorEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        public event IFOGEditorEvents_OnStartEditingEventHandler OnStartEditing;
        public event IFOGEditorEvents_BeforeStopEditingEventHandler BeforeStopEditing;
        public event IFOGEditorEvents_OnStopEditingEventHandler OnStopEditing;
        public event IFOGEditorEvents_OnSaveEditsEventHandler OnSaveEdits;
        public event IFOGEditorEvents_OnChangeFeatureEventHandler OnChangeFeature;
        public event IFOGEditorEvents_OnCreateFeatureEventHandler OnCreateFeature;
        public event IFOGEditorEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
        public event IFOGEditorEvents_OnStartOperationEventHandler OnStartOperation;
        public event IFOGEditorEvents_BeforeStopOperationEventHandler BeforeStopOperation;
        public event IFOGEditorEvents_OnStopOperationEventHandler OnStopOperation;
        public event IFOGEditorEvents_OnAbortOperationEventHandler OnAbortOperation;

        public FogEditorEvents(IEditor editor, IBelnoTra extension)
        {
            m_editor = editor;
            m_extension = extension;

            // The editor may offer either interface, both or neither; each is cast on its own, so
            // a missing one only leaves its events unattached.
            var events = m_editor as IEditEvents_Event;
            if (events != null)
            {
                events.OnUndo += EsriOnUndo;
                events.OnRedo += EsriOnRedo;
                events.OnStartEditing += EsriOnStartEditing;
                events.OnStopEditing += EsriOnStopEditing;
                events.OnSelectionChanged += EsriOnSelectionChanged;
                events.OnCreateFeature += EsriOnCreateFeature;
                events.OnChangeFeature += EsriOnChangeFeature;
                events.OnDeleteFeature += EsriOnDeleteFeature;
            }
            // The second interface carries the stop-editing, save and operation events.
            var events2 = m_editor as IEditEvents2_Event;
            if (events2 != null)
            {
                events2.BeforeStopEditing += EsriBeforeStopEditing;
                events2.OnSaveEdits += EsriOnSaveEdits;
                events2.OnStartOperation += EsriOnStartOperation;
                events2.BeforeStopOperation += EsriBeforeStopOperation;
                events2.OnStopOperation += EsriOnStopOperation;
                events2.OnAbort += EsriOnAbort;
            }
        }

        /// <summary>
        /// Detaches from the editor's events.
        /// </summary>
        public void Release()
        {
            // Release unsubscribes exactly what the constructor subscribed, cast by cast; after
            // the first call m_editor is null, both casts give null and a later Release or Dispose
            // does nothing.
            var events = m_editor as IEditEvents_Event;
            if (events != null)
            {
                events.OnUndo -= EsriOnUndo;
                events.OnRedo -= EsriOnRedo;
                events.OnStartEditing -= EsriOnStartEditing;
                events.OnStopEditing -= EsriOnStopEditing;
                events.OnSelectionChanged -= EsriOnSelectionChanged;
                events.OnCreateFeature -= EsriOnCreateFeature;
                events.OnChangeFeature -= EsriOnChangeFeature;
                events.OnDeleteFeature -= EsriOnDeleteFeature;
            }
            var events2 = m_editor as IEditEvents2_Event;
            if (events2 != null)
            {
                events2.BeforeStopEditing -= EsriBeforeStopEditing;
                events2.OnSaveEdits -= EsriOnSaveEdits;
                events2.OnStartOperation -= EsriOnStartOperation;
                events2.BeforeStopOperation -= EsriBeforeStopOperation;
                events2.OnStopOperation -= EsriOnStopOperation;
                events2.OnAbort -= EsriOnAbort;
            }
            // Without these references CanHandleEvent returns false, so a callback that still
            // arrives is dropped.
            m_editor = null;
            m_extension = null;
        }

        public void Dispose()
        {
            Release();
        }

        /// <summary>
        /// Events are passed on only while the extension is enabled and the editor works on the
        /// current project's workspace.
        /// </summary>
        private bool CanHandleEvent
        {
            get
            {
                // A disabled extension stops every event, including the start and stop of editing.
                if (m_editor == null || m_extension == null || !m_extension.Enabled)
                {
                    return false;
                }
                // With no current project nothing is passed on; otherwise the project's workspace
                // and the editor's edit workspace are compared with GdbUtils.Equals, so edits in
                // any other workspace are ignored.
                IFogProject currentProject = m_extension.ProjectRepository.CurrentProject;
                return currentProject != null && GdbUtils.Equals(currentProject.Structure.Workspace, m_editor.EditWorkspace);
            }
        }

        private void Raise(Action raise)
        {
            // The check sits inside the try, so an exception while reading the project or
            // workspace is traced like one thrown by a subscriber.
            try
            {
                if (CanHandleEvent)
                {
                    raise();
                }
            }
            catch (Exception ex)
            {
                // The whole exception, with its stack, goes to the trace listeners; subscribers
                // after the one that threw in the same event are not called.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Each handler reads the event field when the editor calls it, so a subscriber added later
        /// is still reached; with no subscriber the call does nothing.
        /// </summary>
        private void EsriOnUndo() { Raise(() => { if (OnUndo != null) OnUndo(); }); }
        private void EsriOnRedo() { Raise(() => { if (OnRedo != null) OnRedo(); }); }
        private void EsriOnStartEditing() { Raise(() => { if (OnStartEditing != null) OnStartEditing(); }); }
        /// <summary>
        /// The save flag from the editor is passed through unchanged.
        /// </summary>
        private void EsriOnStopEditing(bool save) { Raise(() => { if (OnStopEditing != null) OnStopEditing(save); }); }
        private void EsriOnSelectionChanged() { Raise(() => { if (OnSelectionChanged != null) OnSelectionChanged(); }); }
        /// <summary>
        /// The object the editor reports is handed on as it is.
        /// </summary>
        private void EsriOnCreateFeature(IObject obj) { Raise(() => { if (OnCreateFeature != null) OnCreateFeature(obj); }); }
        private void EsriOnChangeFeature(IObject obj) { Raise(() => { if (OnChangeFeature != null) OnChangeFeature(obj); }); }
        private void EsriOnDeleteFeature(IObject obj) { Raise(() => { if (OnDeleteFeature != null) OnDeleteFeature(obj); }); }
        private void EsriBeforeStopEditing(bool save) { Raise(() => { if (BeforeStopEditing != null) BeforeStopEditing(save); }); }
        private void EsriOnSaveEdits() { Raise(() => { if (OnSaveEdits != null) OnSaveEdits(); }); }
        private void EsriOnStartOperation() { Raise(() => { if (OnStartOperation != null) OnStartOperation(); }); }
        private void EsriBeforeStopOperation() { Raise(() => { if (BeforeStopOperation != null) BeforeStopOperation(); }); }
        private void EsriOnStopOperation() { Raise(() => { if (OnStopOperation != null) OnStopOperation(); }); }
        /// <summary>
        /// The editor's OnAbort is raised to subscribers as OnAbortOperation.
        /// </summary>
        private void EsriOnAbort() { Raise(() => { if (OnAbortOperation != null) OnAbortOperation(); }); }
    }
}
