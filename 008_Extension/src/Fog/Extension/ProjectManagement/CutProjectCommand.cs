/*
 * Command that cuts the current project through the project repository. It is enabled only when
 * some feature layer of the project has a non-empty selection. If the cut succeeds and leaves no
 * project open, the project captured before the cut is opened again.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;

namespace Fog.Extension.ProjectManagement
{
	public abstract class CutProjectCommand : Impl.FogMxCommand
	{
		protected CutProjectCommand()
		{
			BitmapName = "Fog.Extension.ProjectManagement.res.CutProjectCommand.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "ProjectManagement_CutProjectCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.CUT_PROJECT_COMMAND);

		protected override void OnClicked()
		{
			try
			{
				IFogProject currentProject = Extension.ProjectRepository.CurrentProject;

				if (Extension.ProjectRepository.CutProject(currentProject))
				{
					// The reference was taken before CutProject because the repository's current
					// project may be null afterwards. Reopening happens only in that case.
					if (Extension.ProjectRepository.CurrentProject == null && currentProject != null)
					{
						Extension.ProjectRepository.OpenProject(currentProject);
					}
				}
			}
			catch (OperationAbortedException ex)
			{
				Context.ShowInfoMessage(ex.Message);
			}
			catch (FogProjectManagementException ex)
			{
				Context.ShowWarningMessage(ex.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		protected override bool IsEnabled()
		{
			if (base.IsEnabled())
			{
				IFogStructure structure = CurrentProjectStructure;

				if (!(structure is null))
				{
					try
					{
						// Elements that are not feature layers, or whose layer object is null, are
						// skipped before the selection test.
						var layers =
							from element in structure.Elements
							where element.IsFeatureLayer
							select new { element, layer = element.ESRIFeatureLayer } into e
							where e.layer != null
							select e.layer;

						bool result =
							layers.Any(layer => layer.HasNotEmptySelection());

						return result;
					}
					catch (Exception)
					{
						// Any failure while reading layers or their selections disables the
						// command rather than throwing from the enable check.
						return false;
					}
				}
			}

			return false;
		}
	}
}
