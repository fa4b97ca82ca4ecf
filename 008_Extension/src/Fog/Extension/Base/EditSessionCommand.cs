/*
 * Toggle-style command that either starts an edit session on the current project's workspace or
 * saves it. A FogEditorContext wrapping Context.Editor is built once, at creation or later from
 * IsEnabled if the extension was not yet available. OnClicked uses it to start editing, to save
 * with a prompt, or to warn that another workspace is being edited. IsEnabled uses it to keep the
 * button's checked state in line with whether the project's workspace is being edited.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;

namespace Fog.Extension.Base
{
   /// <summary>
   /// Edit session command.
   /// </summary>
   public abstract class EditSessionCommand : Fog.Extension.Impl.FogMxCommand
   {
      /// <summary>
      /// Stays null until Extension is non-null, either at creation or during a later IsEnabled
      /// call; IsEnabled returns false while it is null.
      /// </summary>
      private FogEditorContext m_editorContext;

      /// <summary>
      /// Initializes a new instance of the <see cref="Fog.Extension.Base.EditSessionCommand"/> class.
      /// </summary>
      protected EditSessionCommand()
      {
         ButtonType = FogButtonTypes.Simple;

         // command attributes:
         BitmapName = "Fog.Extension.Base.res.EditSessionCommand.bmp";
         ResetCaptionMessageTooltip();
         CommandName = "Base_EditSessionCommand";
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown,
            FOG.Extension.Properties.Resources.EDIT_SESSION_COMMAND,
            FOG.Extension.Properties.Resources.EDIT_SESSION_COMMAND_TOOLTIP,
            FOG.Extension.Properties.Resources.EDIT_SESSION_COMMAND);
      }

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
         InitializeEditor();
      }

      /// <summary>
      /// Sets the editor.
      /// </summary>
      private void InitializeEditor()
      {
         // Only the first call made with a non-null Extension builds the context and later calls
         // keep it, so IsEnabled can call this on every poll.
         if (m_editorContext == null && Extension != null)
         {
            m_editorContext = new FogEditorContext(Context.Editor);
         }
      }

      /// <summary>
      /// Clicked event handler.
      /// </summary>
      protected override void OnClicked()
      {
         try
         {
            // Not editing: start on the project workspace. Editing this project's workspace: save
            // through a prompt owned by the application window. Editing some other workspace: only
            // show a message.
            if (!m_editorContext.IsInEditState)
            {
               m_editorContext.StartEditing(CurrentProject.Structure.Workspace);
            }
            else if(m_editorContext.IsWorkspaceInEditState(CurrentProject.Structure.Workspace))
            {
               m_editorContext.SaveWithUi(Context.ApplicationWnd);
            }
            else
            {
               Context.ShowMessage(FOG.Common.Properties.Resources.ANOTHER_WORKSPACE_IS_EDITED,
                  FOG.Common.Properties.Resources.EDITING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
         }
         catch (EditingOfMissingWorkspaceException error)
         {
            Context.ShowErrorMessage(error.Message);
         }
         catch (Exception error)
         {
            Context.ShowUnknownErrorMessage(error);
         }
      }

      protected override bool IsEnabled()
      {
         if (!base.IsEnabled())
         {
            // A disabled command is also shown unchecked.
            CheckedState = false;
            return false;
         }
         InitializeEditor();
         if (m_editorContext != null)
         {
            // Checked means an edit session exists and covers the current project's workspace;
            // CheckedState is assigned only when it differs from this.
            var isEditingCurrentProject = m_editorContext.IsInEditState && m_editorContext.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
            if (CheckedState != isEditingCurrentProject)
            {
               CheckedState = isEditingCurrentProject;
            }
            return true;
         }
         return false;
      }
   }
}
