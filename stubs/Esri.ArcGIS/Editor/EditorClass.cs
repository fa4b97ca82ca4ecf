// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (EditorClass).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// The editor extension: starts and stops edit sessions on a workspace, groups edits into
    /// operations, and snaps points to the features of its snap agents.
    /// </summary>
    public class EditorClass : IEditor, ISnapEnvironment, IExtension, IEditEvents_Event, IEditEvents2_Event
    {
        private readonly List<object> m_snapAgents = new List<object>();
        private IApplication m_application;

        public string Name => "ESRI Object Editor";

        public void Startup(ref object initializationData)
        {
            m_application = initializationData as IApplication;
        }

        public void Shutdown()
        {
            if (EditState != esriEditState.esriStateNotEditing) StopEditing(false);
            m_application = null;
        }

        public IWorkspace EditWorkspace { get; private set; }
        /// <summary>
        /// This stub never reports esriStateEditingUnfocused. ArcObjects reports that state while
        /// an edit session runs but the focus map is not the map being edited.
        /// </summary>
        public esriEditState EditState => EditWorkspace == null ? esriEditState.esriStateNotEditing : esriEditState.esriStateEditing;
        public IMap Map => (m_application?.Document as IMxDocument)?.FocusMap;
        public IApplication Parent => m_application;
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

        /// <summary>Starts an edit session (with undo and redo) on the workspace; one session at a time.</summary>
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

        /// <summary>
        /// menuText is ignored here. ArcObjects uses it as the name of the operation shown on the
        /// undo and redo menu items.
        /// </summary>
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
            // Feature create, change and delete events are raised only when the edit workspace is
            // a MemoryWorkspace. For any other workspace this stub raises none of them, unlike the
            // ArcObjects editor.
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
            if ((m_application?.Document as IMxDocument)?.OperationStack is ESRI.ArcGIS.SystemUI.OperationStackClass stack)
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

        public double SnapTolerance { get; set; } = 1;
        public esriSnapToleranceUnits SnapToleranceUnits { get; set; } = esriSnapToleranceUnits.esriSnapToleranceMapUnits;
        public int SnapAgentCount => m_snapAgents.Count;
        public object get_SnapAgent(int Index) => m_snapAgents[Index];
        public void AddSnapAgent(object snapAgent) => m_snapAgents.Add(snapAgent);
        public void RemoveSnapAgent(int Index) => m_snapAgents.RemoveAt(Index);

        /// <summary>Moves the point onto the first snap agent's feature within the tolerance.</summary>
        public bool SnapPoint(IPoint Point)
        {
            // The tolerance goes to each agent as it is, even when SnapToleranceUnits is pixels,
            // and the geometry argument is always null. ArcObjects converts a pixel tolerance to
            // map units through the display.
            foreach (var agent in m_snapAgents)
                if (agent is IFeatureSnapAgent featureAgent && featureAgent.Snap(null, Point, SnapTolerance)) return true;
            return false;
        }
    }
}
