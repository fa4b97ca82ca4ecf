/*
 * Toolbar command that moves the current project's simulation timer back by one time step. It is
 * enabled only when the base check passes and IsCurrentProjectHystemExtran is false. It also needs
 * a simulation result, no running animation, and a current step that differs from the first step.
 * Any exception during the check disables it.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.TimeManagement
{
	public abstract class PreviousTimeStepCommand : FogMxCommand
	{
		protected PreviousTimeStepCommand()
		{
			BitmapName = "Fog.Extension.TimeManagement.res.PreviousTimeStepCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "FOGTimeManagement_PreviousTimeStepCommand";
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.PREVIOUS_TIME_STEP_COMMAND);
		}

		protected override void OnClicked()
		{
			CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.GoToPreviousTimeStep();
		}

		protected override bool IsEnabled()
		{
			if (!base.IsEnabled() || IsCurrentProjectHystemExtran) return false;

			try
			{
				var resultManager = CurrentProject.Structure.Simulation?.ResultManager;
				if (resultManager == null) return false;
				var simulationTimer = resultManager.SimulationTimer;

				// For example, current step 0 with first step 0 gives false because there is no
				// earlier step; current step 1 gives true if a result exists and no animation
				// runs.
				return (resultManager.SimulationResultExists && !simulationTimer.IsAnimationMode && (simulationTimer.CurrentTimeStep != simulationTimer.FirstTimeStep));
			}
			catch (System.Exception) { }

			return false;
		}
		#endregion // Function members
	} // PreviousTimeStepCommand
} // Fog.Extension.TimeManagement
