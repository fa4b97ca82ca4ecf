/*
 * Command that renames the project's pipes after the manhole at their upper end. It is available
 * only while the current project is being edited.
 */
using System;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects.BatchRenaming;

namespace Fog.Extension.ProjectManagement
{
	public abstract class BatchRenamePipesAccordingToUpperManholeCommand : Impl.FogMxCommand
	{
		protected BatchRenamePipesAccordingToUpperManholeCommand()
		{
			ResetCaptionMessageTooltip();
			CommandName = "ProjectManagement_BatchRenamePipesAccordingToUpperManholeCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Common.Properties.Resources.RENAME_PIPES_AFTER_UPPER_MANHOLE);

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
				// A new renamer is built from the current structure on each click. A validation
				// failure is shown as an error message and any other exception as an unknown
				// error.
				new BatchRenamer(CurrentProjectStructure).RenamePipesAccordingToUpperManhole();
			}
			catch (FogValidationException fogValidationException)
			{
				Context.ShowErrorMessage(fogValidationException.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}
	}
}
