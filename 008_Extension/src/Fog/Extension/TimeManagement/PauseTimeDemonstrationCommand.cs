/*
 * Toolbar command that stops the running time animation of the current project's simulation timer.
 * Unlike the run and step commands, it is enabled only while animation mode is on. It also needs
 * the base check to pass, IsCurrentProjectHystemExtran to be false and a simulation result to
 * exist, and any exception disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class PauseTimeDemonstrationCommand : FogMxCommand
	{
		protected PauseTimeDemonstrationCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.PauseTimeDemonstrationCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_PauseTimeDemonstrationCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.PAUSE_TIME_DEMONSTRATION_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.StopTimeAnimation();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager =CurrentProject.Structure.Simulation?.ResultManager;
				// A null result manager disables the command; otherwise it is active only while a
				// result exists and the animation is running.
				return (resultManager == null) ? false : (resultManager.SimulationResultExists && resultManager.SimulationTimer.IsAnimationMode);
			}
			catch (System.Exception) { }

			return false;
		}
		#endregion Function members
	}
}
