/*
 * Toolbar command that starts the time animation of the current project's simulation timer. It is
 * enabled only while no animation is running, which is the reverse of the pause command's
 * condition. It also needs the base check to pass, IsCurrentProjectHystemExtran to be false and a
 * simulation result to exist, and any exception disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class RunTimeDemonstrationCommand : FogMxCommand
	{
		protected RunTimeDemonstrationCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.RunTimeDemonstrationCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_RunTimeDemonstrationCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RUN_TIME_DEMONSTRATION_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.RunTimeAnimation();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager = CurrentProject.Structure.Simulation?.ResultManager;
				// A null result manager disables the command; otherwise it needs an existing
				// result and animation mode off.
				return resultManager == null ? false : (resultManager.SimulationResultExists && (!resultManager.SimulationTimer.IsAnimationMode));
			}
			catch (System.Exception) { }

			return false;
		}

		#endregion Function members
	}
}
