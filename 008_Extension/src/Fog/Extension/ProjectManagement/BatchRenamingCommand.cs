/*
 * Command that runs the general batch rename on the current project structure. It is enabled only
 * while that project is being edited.
 */
using System;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects.BatchRenaming;

namespace Fog.Extension.ProjectManagement
{
	public abstract class BatchRenamingCommand : Impl.FogMxCommand
	{
		protected BatchRenamingCommand()
		{
			ResetCaptionMessageTooltip();
			CommandName = "ProjectManagement_BatchRenamingCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Common.Properties.Resources.BATCH_RENAMING);

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled())
			{
				return false;
			}

			return Extension.Editor.IsEditingCurrentProject;
		}

		protected override void OnClicked()
		{
			try
			{
				new BatchRenamer(CurrentProjectStructure).PerformRename();
			}
			catch (FogValidationException fogValidationException)
			{
				// Validation failures are shown here as warnings, whereas the pipe-renaming
				// command shows them as errors.
				Context.ShowWarningMessage(fogValidationException.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}
	}
}
