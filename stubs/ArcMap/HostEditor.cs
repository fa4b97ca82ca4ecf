// Stands in for the host's own editor extension (ArcMap's "ESRI Object Editor": IExtension and IEditor):
// an edit session on one workspace at a time, its operations handed to the workspace's IWorkspaceEdit.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace ArcMap
{
    public class HostEditor : IExtension, IEditor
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

        /// <summary>Starts an edit session (with undo and redo) on the workspace; one session at a time, as with the host.</summary>
        public void StartEditing(IWorkspace Workspace)
        {
            if (Workspace == null) throw new ArgumentNullException(nameof(Workspace));
            if (EditWorkspace != null) throw new InvalidOperationException("An edit session is already running.");
            var workspaceEdit = Workspace as IWorkspaceEdit;
            if (workspaceEdit == null) throw new NotSupportedException("The workspace can't be edited.");
            workspaceEdit.StartEditing(true);
            EditWorkspace = Workspace;
        }

        public void StopEditing(bool saveChanges)
        {
            if (EditWorkspace == null) return;
            ((IWorkspaceEdit)EditWorkspace).StopEditing(saveChanges);
            EditWorkspace = null;
        }

        public void StartOperation()
        {
            WorkspaceEdit.StartEditOperation();
        }

        public void StopOperation(string menuText)
        {
            WorkspaceEdit.StopEditOperation();
        }

        public void AbortOperation()
        {
            WorkspaceEdit.AbortEditOperation();
        }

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
