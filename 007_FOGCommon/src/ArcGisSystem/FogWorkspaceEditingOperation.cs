using System;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Services;

namespace FOG.Common
{
    /// <summary>
    /// One undoable edit of a workspace. When the host's editor edits that workspace, the edit is
    /// an editor operation (it appears in the host's undo list); otherwise the workspace is put in
    /// an edit session of its own for the operation, which is saved on stop.
    /// </summary>
    public sealed class FogWorkspaceEditingOperation : IDisposable, IFogWorkspaceEditingOperation
    {
        private readonly IWorkspace m_workspace;
        private readonly IEditor m_editor;
        private bool m_ownEditSession;
        private bool m_isEditing;

        private FogWorkspaceEditingOperation(IWorkspace workspace, IEditor editor)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException(nameof(workspace));
            }
            m_workspace = workspace;
            m_editor = editor;
        }

        /// <summary>
        /// An operation through the host's editor when it edits the workspace, else through the
        /// workspace itself.
        /// </summary>
        public static FogWorkspaceEditingOperation Create(IWorkspace workspace)
        {
            return new FogWorkspaceEditingOperation(workspace);
        }

        /// <summary>
        /// Same as <see cref="Create"/>.
        /// </summary>
        public FogWorkspaceEditingOperation(IWorkspace workspace)
            : this(workspace, GetEditorOf(workspace))
        {
        }

        /// <summary>
        /// The host's editor when it edits the workspace; otherwise null.
        /// </summary>
        private static IEditor GetEditorOf(IWorkspace workspace)
        {
            var context = ApplicationContext.Current;
            IEditor editor = context == null ? null : context.Editor;
            if (editor != null && (editor.EditState != esriEditState.esriStateEditing || editor.EditWorkspace != workspace))
            {
                editor = null;
            }
            return editor;
        }

        /// <summary>
        /// An operation through the workspace itself, whatever the host's editor does.
        /// </summary>
        public static FogWorkspaceEditingOperation CreateWithoutEditor(IWorkspace workspace)
        {
            return new FogWorkspaceEditingOperation(workspace, null);
        }

        /// <summary>
        /// True when the operation runs through the host's editor.
        /// </summary>
        public bool StartedInEditor
        {
            get { return m_editor != null; }
        }

        public bool IsEditing
        {
            get { return m_isEditing; }
        }

        /// <summary>
        /// Starts the operation; a workspace not yet edited gets an edit session with undo.
        /// </summary>
        public void StartEditing()
        {
            StartEditing(true);
        }

        /// <summary>
        /// Starts the operation; an own edit session is started with or without undo.
        /// </summary>
        public void StartEditing(bool withUndoRedo)
        {
            if (m_isEditing)
            {
                throw new InvalidOperationException("The editing operation has already been started.");
            }
            if (m_editor != null)
            {
                m_editor.StartOperation();
            }
            else
            {
                var workspaceEdit = (IWorkspaceEdit)m_workspace;
                m_ownEditSession = !workspaceEdit.IsBeingEdited();
                if (m_ownEditSession)
                {
                    workspaceEdit.StartEditing(withUndoRedo);
                }
                workspaceEdit.StartEditOperation();
            }
            m_isEditing = true;
        }

        /// <summary>
        /// Ends the operation under the given name and keeps its changes; an edit session started
        /// for it is saved and closed.
        /// </summary>
        public void StopEditing(string operationName)
        {
            StopEditing(operationName, true);
        }

        /// <summary>
        /// Ends the operation under the given name; an edit session started for it is closed,
        /// saved or not. Nothing happens when the operation is not running (e.g. after an abort).
        /// </summary>
        public void StopEditing(string operationName, bool saveEdits)
        {
            if (!m_isEditing)
            {
                return;
            }
            m_isEditing = false;
            if (m_editor != null)
            {
                m_editor.StopOperation(operationName ?? string.Empty);
            }
            else
            {
                var workspaceEdit = (IWorkspaceEdit)m_workspace;
                workspaceEdit.StopEditOperation();
                if (m_ownEditSession)
                {
                    workspaceEdit.StopEditing(saveEdits);
                    m_ownEditSession = false;
                }
            }
        }

        /// <summary>
        /// Drops the changes of the operation; an edit session started for it is closed without
        /// saving. Nothing happens when the operation is not running.
        /// </summary>
        public void AbortEditing()
        {
            if (!m_isEditing)
            {
                return;
            }
            m_isEditing = false;
            if (m_editor != null)
            {
                m_editor.AbortOperation();
            }
            else
            {
                var workspaceEdit = (IWorkspaceEdit)m_workspace;
                workspaceEdit.AbortEditOperation();
                if (m_ownEditSession)
                {
                    workspaceEdit.StopEditing(false);
                    m_ownEditSession = false;
                }
            }
        }

        /// <summary>
        /// An operation still running is aborted.
        /// </summary>
        public void Dispose()
        {
            AbortEditing();
        }
    }
}
