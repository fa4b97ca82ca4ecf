/*
 * Implements a toolbar command that opens or closes an edit session on a workspace other than the
 * current project's model workspace. A click with no session open shows a workspace picker, can
 * dock the editor toolbar, and starts editing the chosen workspace. A click during a session saves
 * it through the editor's UI, unless the model workspace itself is being edited, in which case the
 * user only gets a warning. `IsEnabled` creates the shared `m_editorContext` on demand and shows
 * the command as checked while an out-of-project session is open.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Base;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
	[Guid("0CCEBA8E-BE20-4b88-8B9F-E2F671DBE65F")]
	[ProgId("FOG.Extension.Base.EditOutOfProjectCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class EditOutOfProjectCommand : FogMxCommand
	{
		/// <summary>
		/// Built on demand by `InitializeEditor`; `IsEnabled` reports the command disabled while
		/// this is still null.
		/// </summary>
		private FogEditorContext m_editorContext;

		public EditOutOfProjectCommand()
		{
			BitmapName = "FOG.Extension.Base.res.EditOutOfprojectCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();

			m_commandName = "ProjectManagement_EditOutOfProjectCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.EDIT_OUT_OF_PROJECT_COMMAND_CAPTION);
		}

		protected override void OnCreated()
		{
			base.OnCreated();
			InitializeEditor();
		}

		/// <summary>
		/// Builds the context at most once, and only once `Extension` is set, so it can run from
		/// `OnCreated` and again on every `IsEnabled` poll.
		/// </summary>
		private void InitializeEditor()
		{
			if (m_editorContext == null && Extension != null)
			{
				m_editorContext = new FogEditorContext(Context.Editor);
			}
		}
		protected override void OnClicked()
		{
			try
			{
				// The click toggles: with no edit session it starts one, otherwise it tries to end
				// the current one.
				if (!m_editorContext.IsInEditState)
				{
						// start editing
						WorkspaceToEditDialog wsDlg = new WorkspaceToEditDialog();
						// Gives the dialog the model workspace and focus map so it knows the
						// project context for the choice.
						wsDlg.ModelWorkspace = CurrentProject.Structure.Workspace;
						wsDlg.FocusMap = Context.FocusMap;
						try
						{
							// Cancel, or OK with no workspace selected, leaves the editor
							// untouched.
							if (wsDlg.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
							{
								if (wsDlg.SelectedWorkspace != null)
								{
									if (wsDlg.ShowEditorToolbar)
									{
										ESRI.ArcGIS.Framework.ICommandBar cmdBar =
											Context.GetCommandItem("esriEditor.EditorToolBar", false, false, -1)
											as ESRI.ArcGIS.Framework.ICommandBar;
										if (cmdBar != null)
										{		
											// Docks with `esriDockShow` only when the toolbar is
											// hidden, so a toolbar the user already placed is left
											// where it is.
											if (!cmdBar.IsVisible())
											{
												cmdBar.Dock(ESRI.ArcGIS.Framework.esriDockFlags.esriDockShow, null);
											}
										}
									}
									// Starts editing only after the toolbar step, so the toolbar
									// is showing when the session begins.
									m_editorContext.StartEditing(wsDlg.SelectedWorkspace);
								}
							}
                        }
                        finally
                        {
                            // Disposes the dialog even when starting the edit session throws; the
                            // outer catch then reports that exception.
                            if (wsDlg != null)
                            {
                                wsDlg.Dispose();
                            }
                        }
				}
				else
				{
					// stop editing only if model workspace is not currently in editing
					if (!m_editorContext.IsWorkspaceInEditState(CurrentProject.Structure.Workspace))
					{
						// save edits
						m_editorContext.SaveWithUi(Context.ApplicationWnd);
					}
					else
					{
						// The open session is on the model workspace, so nothing is saved and the
						// user is told to close that editing first.
						Context.ShowMessage(
							FOG.Common.Properties.Resources.MODEL_WS_EDITING_MUST_BE_CLOSED,
							FOG.Common.Properties.Resources.SAVE_CAPTION,
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception ex)
			{
				// Shows `ex.ToString()`, which includes the exception type and stack trace, not
				// just the message.
				Context.ShowErrorMessage(ex.ToString());
			}
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled())
			{
				return false;
			}

			// ensure that editor is not null
			InitializeEditor();
			// Checked only when a session is open and it is not on the model workspace; the
			// comparison avoids re-assigning an unchanged `CheckedState`.
			if (m_editorContext != null)
			{
				// checked state if editing but not model workspace
				bool editing = m_editorContext.IsInEditState &&
					!m_editorContext.IsWorkspaceInEditState(
						CurrentProject.Structure.Workspace);
				if (CheckedState != editing)
				{
					CheckedState = editing;
				}

				return true;
			}
			return false;
		}
	}
}
