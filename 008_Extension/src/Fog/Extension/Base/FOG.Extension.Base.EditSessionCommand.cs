/*
 * Implements a toggle button that starts or saves an edit session on the current project's
 * workspace. An editor context wraps the host editor and is created lazily, when the command is
 * created or, failing that, on a later enabled check. A click starts editing when nothing is being
 * edited, saves with a UI prompt when this workspace is the one in edit, and otherwise tells the
 * user another workspace is being edited. The enabled check also keeps the button's checked state
 * in step with whether this workspace is being edited.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    /// <summary>
    /// Summary description for EditSessionCommand.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.EditSessionCommand")]
    [System.Runtime.InteropServices.Guid("5725DC23-741E-46a6-9D3E-787489CCE73B")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class EditSessionCommand : FogMxCommand
    {
        /// <summary>
        /// Created once by InitializeEditor and then reused; it stays null while Extension is null.
        /// </summary>
        private FogEditorContext m_editorContext;

        public EditSessionCommand()
        {
            this.ButtonType = FogButtonTypes.Simple;
            this.BitmapName = "FOG.Extension.Base.res.EditSessionCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "Base_EditSessionCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.EDIT_SESSION_COMMAND
                    });
        }

        #region ICommand members

        
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            if (demoMode == DemoModeUsage.Forbidden)
            {
                return;
            }

            base.ValidateDemoMode(demoMode);
        }

        protected override void OnCreated()
        {
            base.OnCreated();
            // Tries to build the editor context as soon as the command exists; IsEnabled tries
            // again if Extension was not yet available.
            this.InitializeEditor();
        }

        private void InitializeEditor()
        {
            // The null check keeps one context per command and makes repeated calls cheap; the
            // Extension check delays creation until the extension is attached.
            if (this.m_editorContext == null && this.Extension != null)
            {
                this.m_editorContext = new FogEditorContext(this.Context.Editor);
            }
        }

        protected override void OnClicked()
        {
            try
            {                
                // Relies on the context having been created earlier by OnCreated or IsEnabled.
                if (!this.m_editorContext.IsInEditState)
                {
                    this.m_editorContext.StartEditing(this.CurrentProject.Structure.Workspace);
                }
                else if (this.m_editorContext.IsWorkspaceInEditState(this.CurrentProject.Structure.Workspace))
                {
                    // Reached only when an edit session is active and it targets this project's
                    // workspace.
                    this.m_editorContext.SaveWithUi(this.Context.ApplicationWnd);
                }
                else
                {
                    // Editing is active on a different workspace, so nothing is started or saved.
                    this.Context.ShowMessage(
                        Common.Properties.Resources.ANOTHER_WORKSPACE_IS_EDITED, Common.Properties.Resources.EDITING_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (EditingOfMissingWorkspaceException ex)
            {
                // A missing workspace shows only the exception message; any other exception shows
                // its full text, including the stack trace.
                this.Context.ShowErrorMessage(ex.Message);
            }
            catch (Exception ex)
            {
                this.Context.ShowErrorMessage(ex.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            if(! base.IsEnabled())
            {
                return false;
            }

            // Tried again here because OnCreated may have run before Extension was set.
            this.InitializeEditor();
            if (this.m_editorContext != null)
            {
                // The button counts as checked only when an edit session exists and it covers this
                // project's workspace.
                var checkedState = this.m_editorContext.IsInEditState &&
                                   this.m_editorContext.IsWorkspaceInEditState(this.CurrentProject.Structure.Workspace);

                // CheckedState is assigned only when the value changes, so an unchanged state
                // causes no write on each enabled check.
                if (CheckedState != checkedState)
                {
                    this.CheckedState = checkedState;
                }
                
                return true;
            }
            // Without an editor context the button is disabled.
            return false;
        }

        #endregion // ICommand members
    }
}
