// Stands in for the host's own editor extension (ArcMap's "ESRI Object Editor": IExtension and IEditor):
// an edit session on one workspace at a time, its operations handed to the workspace's IWorkspaceEdit.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostEditor : IExtension, IEditor, IEditEvents_Event, IEditEvents2_Event
    {
        /// <summary>The name the host's editor is found by (FindExtensionByName).</summary>
        public const string ExtensionName = "ESRI Object Editor";

        private IApplication m_application;

        public string Name => ExtensionName;

        public void Startup(ref object initializationData)
        {
            m_application = (IApplication)initializationData;
        }

        public void Shutdown()
        {
            if (EditState != esriEditState.esriStateNotEditing) StopEditing(false);
            m_application = null;
        }

        public IWorkspace EditWorkspace { get; private set; }

        public esriEditState EditState => EditWorkspace == null ? esriEditState.esriStateNotEditing : esriEditState.esriStateEditing;

        public IMap Map => (m_application?.Document as IMxDocument)?.FocusMap;

        public IApplication Parent => m_application;

        /// <summary>The application's display, which editing draws on.</summary>
        public IAppDisplay Display => (m_application as IMxApplication)?.Display;

        public event IEditEvents_OnUndoEventHandler OnUndo;
        public event IEditEvents_OnRedoEventHandler OnRedo;
        public event IEditEvents_OnStartEditingEventHandler OnStartEditing;
        public event IEditEvents_OnStopEditingEventHandler OnStopEditing;
        public event IEditEvents_OnSelectionChangedEventHandler OnSelectionChanged;
        public event IEditEvents_OnCreateFeatureEventHandler OnCreateFeature;
        public event IEditEvents_OnChangeFeatureEventHandler OnChangeFeature;
        public event IEditEvents_OnDeleteFeatureEventHandler OnDeleteFeature;
        public event IEditEvents2_BeforeStopEditingEventHandler BeforeStopEditing;
        public event IEditEvents2_OnSaveEditsEventHandler OnSaveEdits;
        public event IEditEvents2_OnStartOperationEventHandler OnStartOperation;
        public event IEditEvents2_BeforeStopOperationEventHandler BeforeStopOperation;
        public event IEditEvents2_OnStopOperationEventHandler OnStopOperation;
        public event IEditEvents2_OnAbortEventHandler OnAbort;

        /// <summary>Starts an edit session (with undo and redo) on the workspace; one session at a time, as with the host.</summary>
        public void StartEditing(IWorkspace Workspace)
        {
            if (Workspace == null) throw new ArgumentNullException(nameof(Workspace));
            if (EditWorkspace != null) throw new InvalidOperationException("An edit session is already running.");
            var workspaceEdit = Workspace as IWorkspaceEdit;
            if (workspaceEdit == null) throw new NotSupportedException("The workspace can't be edited.");
            workspaceEdit.StartEditing(true);
            EditWorkspace = Workspace;
            Watch(true);
            OnStartEditing?.Invoke();
        }

        public void StopEditing(bool saveChanges)
        {
            if (EditWorkspace == null) return;
            BeforeStopEditing?.Invoke(saveChanges);
            ((IWorkspaceEdit)EditWorkspace).StopEditing(saveChanges);
            if (saveChanges) OnSaveEdits?.Invoke();
            Watch(false);
            EditWorkspace = null;
            OnStopEditing?.Invoke(saveChanges);
        }

        public void StartOperation()
        {
            WorkspaceEdit.StartEditOperation();
            OnStartOperation?.Invoke();
        }

        public void StopOperation(string menuText)
        {
            BeforeStopOperation?.Invoke();
            WorkspaceEdit.StopEditOperation();
            OnStopOperation?.Invoke();
        }

        public void AbortOperation()
        {
            WorkspaceEdit.AbortEditOperation();
            OnAbort?.Invoke();
        }

        /// <summary>Hands the edits of the session's workspace, the map's selection changes and the document's undo and redo on as edit events.</summary>
        private void Watch(bool on)
        {
            if (EditWorkspace is MemoryWorkspace workspace)
            {
                workspace.ObjectCreated -= RaiseCreateFeature;
                workspace.ObjectChanged -= RaiseChangeFeature;
                workspace.ObjectDeleted -= RaiseDeleteFeature;
                if (on)
                {
                    workspace.ObjectCreated += RaiseCreateFeature;
                    workspace.ObjectChanged += RaiseChangeFeature;
                    workspace.ObjectDeleted += RaiseDeleteFeature;
                }
            }
            if (Map is IActiveViewEvents_Event viewEvents)
            {
                viewEvents.SelectionChanged -= RaiseSelectionChanged;
                if (on) viewEvents.SelectionChanged += RaiseSelectionChanged;
            }
            if ((m_application?.Document as IMxDocument)?.OperationStack is OperationStackClass stack)
            {
                stack.Undone -= RaiseUndo;
                stack.Redone -= RaiseRedo;
                if (on)
                {
                    stack.Undone += RaiseUndo;
                    stack.Redone += RaiseRedo;
                }
            }
        }

        private void RaiseUndo() => OnUndo?.Invoke();
        private void RaiseRedo() => OnRedo?.Invoke();
        private void RaiseCreateFeature(IObject obj) => OnCreateFeature?.Invoke(obj);
        private void RaiseChangeFeature(IObject obj) => OnChangeFeature?.Invoke(obj);
        private void RaiseDeleteFeature(IObject obj) => OnDeleteFeature?.Invoke(obj);
        private void RaiseSelectionChanged() => OnSelectionChanged?.Invoke();

        private IWorkspaceEdit WorkspaceEdit
        {
            get
            {
                if (EditWorkspace == null) throw new InvalidOperationException("No edit session is running.");
                return (IWorkspaceEdit)EditWorkspace;
            }
        }
    }
}
