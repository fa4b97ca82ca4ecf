/*
 * Moves the simulation result timer to its last time step when this toolbar button is clicked. It
 * sets itself up and decides when it can be clicked the same way as the other step buttons. It
 * reads the simulation, result manager and timer from the current project each time it is asked.
 * The only differences are the resource strings and the step it compares with and jumps to.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.TimeManagement {
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.TimeManagement.LastTimeStepCommand")]
    [System.Runtime.InteropServices.Guid("0CA48F2F-DA63-4356-9E3F-E0AD6AE4F801")]
    [System.Runtime.InteropServices.ComVisible(true)]

    public sealed class LastTimeStepCommand : FogMxCommand {

        /// <summary>
        /// ProgID value that the time management toolbar passes to AddItem to place this button.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.TimeManagement.LastTimeStepCommand";

        public LastTimeStepCommand()
            : base() {
            this.BitmapName = "FOG.Extension.TimeManagement.res.LastTimeStepCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGTimeManagement_LastTimeStepCommand";
        }

        /// <summary>
        /// One resource string supplies caption, message and tooltip, set for ProjectTypes.Unknown.
        /// </summary>
        public override void ResetCaptionMessageTooltip() {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.LAST_TIME_STEP_COMMAND);
        }

        /// <summary>
        /// Jumps straight to the last step.
        /// </summary>
        protected override void OnClicked() {
            CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.
                GoToLastTimeStep();
        }

        /// <summary>
        /// Returns false unless a result exists, animation mode is off and CurrentTimeStep differs
        /// from LastTimeStep. For example, once the timer stands on the last step the button greys
        /// out. A thrown exception is caught and also yields false.
        /// </summary>
        protected override Boolean IsEnabled() {
            Boolean result = false;
            if (base.IsEnabled() && !base.IsCurrentProjectHystemExtran) {
                try {
                    IFogSimulation simulation = CurrentProject.Structure.Simulation;
                    if (simulation != null) {
                        IFogResultManager resultManager = simulation.ResultManager;
                        ISimulationTimer timer = resultManager.SimulationTimer;
                        if (resultManager != null)
                            result = resultManager.SimulationResultExists
                                && !timer.IsAnimationMode
                                && timer.LastTimeStep != timer.CurrentTimeStep;
                    }
                }
                catch (Exception) {
                }
            }
            return result;
        }
    }
}
