/*
 * Toolbar command that advances the current project's simulation timer by one time step. It is
 * enabled only when the base check passes and IsCurrentProjectHystemExtran is false. It also needs
 * a simulation result, no running animation, and a current step that differs from the last step.
 * Any exception during the check disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class NextTimeStepCommand : FogMxCommand
	{
		protected NextTimeStepCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.NextTimeStepCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_NextTimeStepCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.NEXT_TIME_STEP_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.GoToNextTimeStep();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager = CurrentProject.Structure.Simulation?.ResultManager;
				if (resultManager == null) return false;
				var simulationTimer = resultManager.SimulationTimer;

				// For example, current step 10 with last step 10 gives false because there is no
				// later step; current step 9 gives true if a result exists and no animation runs.
				return (resultManager.SimulationResultExists &&
						(!simulationTimer.IsAnimationMode) &&
						(simulationTimer.CurrentTimeStep != simulationTimer.LastTimeStep));
			}
			catch (System.Exception) { }

			return false;
		}
		#endregion Function members
	} // NextTimeStepCommand
} // Fog.Extension.TimeManagement
