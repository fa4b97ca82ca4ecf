using System.Windows.Forms;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Properties;

namespace FOG.Common
{
    /// <summary>
    /// The host's edit session as the program uses it: whether it runs, on which workspace, and
    /// ending it with or without asking to save.
    /// </summary>
    public class FogEditorContext
    {
        private readonly IEditor m_editor;

        public FogEditorContext(IEditor editor)
        {
            m_editor = editor;
        }

        public bool IsInEditState
        {
            get { return m_editor != null && m_editor.EditState == esriEditState.esriStateEditing; }
        }

        /// <summary>
        /// True when the session edits that workspace.
        /// </summary>
        public bool IsWorkspaceInEditState(IWorkspace workspace)
        {
            return IsInEditState && m_editor.EditWorkspace == workspace;
        }

        /// <summary>
        /// True when the session has changes not yet saved.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                var workspaceEdit = IsInEditState ? m_editor.EditWorkspace as IWorkspaceEdit : null;
                if (workspaceEdit == null)
                {
                    return false;
                }
                bool hasEdits = false;
                workspaceEdit.HasEdits(ref hasEdits);
                return hasEdits;
            }
        }

        public void StartEditing(IWorkspace workspace)
        {
            if (workspace == null)
            {
                throw new EditingOfMissingWorkspaceException("There is no workspace to edit.");
            }
            m_editor.StartEditing(workspace);
        }

        /// <summary>
        /// Ends the session; with changes the user is asked whether to save them. Returns false
        /// when the user cancels (the session then goes on).
        /// </summary>
        public bool SaveWithUi(IWin32Window owner)
        {
            if (!IsInEditState)
            {
                return true;
            }
            bool save = false;
            if (HasChanges)
            {
                var answer = CommonUtils.ShowYesNoCancelQuestion(owner, Resources.DO_YOU_WANT_TO_SAVE_EDITING);
                if (answer == DialogResult.Cancel)
                {
                    return false;
                }
                save = answer == DialogResult.Yes;
            }
            m_editor.StopEditing(save);
            return true;
        }

        /// <summary>
        /// Ends the session and saves its changes.
        /// </summary>
        public void SaveWithoutUi()
        {
            if (IsInEditState)
            {
                m_editor.StopEditing(true);
            }
        }
    }
}
