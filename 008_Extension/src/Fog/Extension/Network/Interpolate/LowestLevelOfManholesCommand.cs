/*
 * Command that starts the project network's interpolation of manhole bottom levels and passes its
 * own caption along. It is enabled only while the current project is being edited.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Network.Interpolate
{
	public abstract class LowestLevelOfManholesCommand : Impl.FogMxCommand
	{
		protected LowestLevelOfManholesCommand()
		{
			BitmapName = "Fog.Extension.Network.Interpolate.res.LowestLevelOfManholesCommand.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Network_LowestLevelOfManholesCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.LOWEST_LEVEL_OF_MANHOLES_COMMAND);

		protected override void OnClicked()
		{
			try
			{
				CurrentProject.Structure.Network.LevelInterpolatorGui
					.InterpolateManholeBottomLevels(Caption);
			}
			catch (NotApplicableDataException ex)
			{
				// Data the interpolation cannot apply to and failed validation are both handled as
				// expected outcomes, so their messages are shown as information. Any other
				// exception is reported as an unknown error.
				Context.ShowInfoMessage(ex.Message);
			}
			catch (FogValidationException ex)
			{
				Context.ShowInfoMessage(ex.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		protected override bool IsEnabled()
			=> base.IsEnabled() && 
				Extension.Editor.IsEditingCurrentProject;
	}
}
