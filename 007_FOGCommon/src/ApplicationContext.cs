using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    /// <summary>
    /// The host application as the program uses it: its document and maps, its window for
    /// messages, its tools and its editor. The context created last is <see cref="Current"/>.
    /// </summary>
    public class ApplicationContext
    {
        private const string EDITOR_EXTENSION_NAME = "ESRI Object Editor";

        public ApplicationContext(IApplication application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
            Application = application;
            Current = this;
        }

        /// <summary>
        /// The context created last; null before the first.
        /// </summary>
        public static ApplicationContext Current { get; private set; }

        public IApplication Application { get; private set; }

        public IMxApplication MxApplication
        {
            get { return (IMxApplication)Application; }
        }

        public IDocument Document
        {
            get { return Application.Document; }
        }

        public IMxDocument MxDocument
        {
            get { return (IMxDocument)Application.Document; }
        }

        public IMap FocusMap
        {
            get { return MxDocument.FocusMap; }
        }

        public IActiveView ActiveView
        {
            get { return MxDocument.ActiveView; }
        }

        /// <summary>
        /// Context of the map that has the focus.
        /// </summary>
        public MapContext DefaultMapContext
        {
            get { return new MapContext(FocusMap); }
        }

        public MapContext GetMapContext(IMap map)
        {
            return new MapContext(map);
        }

        /// <summary>
        /// The host's main window, as owner of dialogs and messages.
        /// </summary>
        public IWin32Window ApplicationWnd
        {
            get { return CommonUtils.GetWin32ApplicationWnd(Application.hWnd); }
        }

        /// <summary>
        /// Brings the host's main window to the front.
        /// </summary>
        public void ActivateApplicationWindow()
        {
            var form = Control.FromHandle(new IntPtr(Application.hWnd)) as Form;
            if (form != null)
            {
                form.Activate();
            }
        }

        /// <summary>
        /// Shows the progress bar of the host's status bar with the message and range, and
        /// returns it for stepping.
        /// </summary>
        public IStepProgressor ShowProgressBar(string message, int min, int max)
        {
            Application.StatusBar.ShowProgressBar(message ?? string.Empty, min, max, 1, true);
            return Application.StatusBar.ProgressBar;
        }

        /// <summary>
        /// Shows the cursor of that type (an hourglass while the program works) and returns it.
        /// </summary>
        public Cursor GetMouseCursor(MouseCursorType cursorType)
        {
            Cursor cursor = cursorType == MouseCursorType.HourGlass ? Cursors.WaitCursor : Cursors.Default;
            Cursor.Current = cursor;
            return cursor;
        }

        public void StepProgressBar()
        {
            Application.StatusBar.StepProgressBar();
        }

        public void HideProgressBar()
        {
            Application.StatusBar.HideProgressBar();
        }

        public string StatusBarText
        {
            get { return Application.StatusBar.get_Message(0); }
            set { Application.StatusBar.set_Message(0, value ?? string.Empty); }
        }

        #region Messages

        public void ShowErrorMessage(string text)
        {
            CommonUtils.ShowErrorMessage(ApplicationWnd, text);
        }

        public void ShowWarningMessage(string text)
        {
            CommonUtils.ShowWarningMessage(ApplicationWnd, text);
        }

        public void ShowInfoMessage(string text)
        {
            CommonUtils.ShowInfoMessage(ApplicationWnd, text);
        }

        public void ShowUnknownErrorMessage(Exception exception)
        {
            CommonUtils.ShowUnknownErrorMessage(ApplicationWnd, exception);
        }

        /// <summary>
        /// Shows an error nobody expected under the caption: a user cancel as information, a
        /// project exception with its own message, anything else as unknown error with its details.
        /// </summary>
        public void ShowUnknownErrorMessage(string caption, Exception exception)
        {
            if (exception is OperationAbortedException)
            {
                ShowMessage(exception.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (exception is FOGException)
            {
                ShowMessage(exception.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ShowMessage(Properties.Resources.UNKNOWN_ERROR + Environment.NewLine + exception, caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return CommonUtils.ShowMessage(ApplicationWnd, text, caption, buttons, icon);
        }

        public DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
                                        MessageBoxDefaultButton defaultButton)
        {
            return CommonUtils.ShowMessage(ApplicationWnd, text, caption, buttons, icon, defaultButton);
        }

        public DialogResult ShowYesNoQuestion(string text)
        {
            return CommonUtils.ShowYesNoQuestion(ApplicationWnd, text);
        }

        #endregion

        #region Commands and tools

        /// <summary>
        /// The tool the user works with.
        /// </summary>
        public ICommandItem CurrentTool
        {
            get { return Application.CurrentTool; }
            set { Application.CurrentTool = value; }
        }

        /// <summary>
        /// The command registered under the class id (such as "{...}") or prog id; null when the
        /// host has none.
        /// </summary>
        public ICommandItem GetCommandItem(string commandId)
        {
            UID uid = new UIDClass();
            uid.Value = commandId;
            return Application.Document.CommandBars.Find(uid, false, false);
        }

        /// <summary>
        /// The command, tool or bar registered under the id (and, unless negative, the subtype),
        /// searched as the host's command bars search it.
        /// </summary>
        public ICommandItem GetCommandItem(string commandId, bool noRecurse, bool noCreate, int subType = -1)
        {
            UID uid = new UIDClass();
            uid.Value = commandId;
            if (subType >= 0)
            {
                uid.SubType = subType;
            }
            return Application.Document.CommandBars.Find(uid, noRecurse, noCreate);
        }

        /// <summary>
        /// The command registered under the id and subtype.
        /// </summary>
        public ICommandItem GetCommandItem(string commandId, int subType)
        {
            return GetCommandItem(commandId, false, false, subType);
        }

        /// <summary>
        /// Runs the command registered under the id; nothing when the host has none.
        /// </summary>
        public void ExecuteCommand(string commandId)
        {
            var commandItem = GetCommandItem(commandId);
            if (commandItem != null)
            {
                commandItem.Execute();
            }
        }

        #endregion

        #region Editing

        public IEditor Editor
        {
            get { return Application.FindExtensionByName(EDITOR_EXTENSION_NAME) as IEditor; }
        }

        public bool IsWorkspaceInEditState(IWorkspace workspace)
        {
            var workspaceEdit = workspace as IWorkspaceEdit;
            return workspaceEdit != null && workspaceEdit.IsBeingEdited();
        }

        public void StartEditing(IWorkspace workspace)
        {
            Editor.StartEditing(workspace);
            if (Editor.EditState != esriEditState.esriStateEditing)
            {
                throw new FogWorkspaceStartEditingException("Editing of the workspace could not be started.");
            }
        }

        public void StopEditing(bool saveChanges)
        {
            Editor.StopEditing(saveChanges);
        }

        /// <summary>
        /// Stops editing the workspace: through the editor when it edits this workspace, else on
        /// the workspace itself.
        /// </summary>
        public void StopEditing(IWorkspace workspace, bool saveChanges)
        {
            var editor = Editor;
            if (editor != null && editor.EditWorkspace == workspace)
            {
                editor.StopEditing(saveChanges);
            }
            else
            {
                ((IWorkspaceEdit)workspace).StopEditing(saveChanges);
            }
        }

        #endregion
    }
}
