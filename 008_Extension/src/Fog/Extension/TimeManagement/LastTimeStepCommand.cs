/*
 * Toolbar command that moves the current project's simulation timer to its last time step. It is
 * enabled only when the base check passes and IsCurrentProjectHystemExtran is false. It also needs
 * a simulation result, no running animation, and a timer that is not already on the last step. Any
 * exception during the check disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class LastTimeStepCommand : FogMxCommand
	{
		protected LastTimeStepCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.LastTimeStepCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_LastTimeStepCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LAST_TIME_STEP_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.GoToLastTimeStep();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager = CurrentProject.Structure.Simulation?.ResultManager;
				if (resultManager == null) return false;

				var simulationTimer = resultManager.SimulationTimer;
				// For example, LastTimeStep 10 and CurrentTimeStep 10 give false, since the timer
				// is already at the end; CurrentTimeStep 3 gives true when a result exists and no
				// animation runs.
				return (resultManager.SimulationResultExists &&
						(!simulationTimer.IsAnimationMode) &&
						(simulationTimer.LastTimeStep != simulationTimer.CurrentTimeStep));
			}
			catch (System.Exception) { }

			return false;
		}
		#endregion // Function members
	} // LastTimeStepCommand
} // Fog.Extension.TimeManagement
