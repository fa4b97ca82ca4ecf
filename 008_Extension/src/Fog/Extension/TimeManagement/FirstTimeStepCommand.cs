/*
 * Toolbar command that moves the current project's simulation timer to its first time step. It is
 * enabled only when the base check passes and IsCurrentProjectHystemExtran is false. It also needs
 * a simulation result, no running animation, and a timer that is not already on the first step.
 * Any exception during the check disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class FirstTimeStepCommand : FogMxCommand
	{
		protected FirstTimeStepCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.FirstTimeStepCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_FirstTimeStepCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.FIRST_TIME_STEP_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.GoToFirstTimeStep();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager = CurrentProject.Structure.Simulation?.ResultManager;
				if (resultManager == null) return false;

				var simulationTimer = resultManager.SimulationTimer;
				// For example, FirstTimeStep 0 and CurrentTimeStep 0 give false, because going to
				// the first step would change nothing; CurrentTimeStep 4 gives true if the other
				// two conditions hold.
				return (resultManager.SimulationResultExists &&
						(!simulationTimer.IsAnimationMode) &&
						(simulationTimer.FirstTimeStep != simulationTimer.CurrentTimeStep));
			}
			catch (System.Exception) { }

			return false;
		}
		#endregion // Function members
	} // FirstTimeStepCommand
} // Fog.Extension.TimeManagement
