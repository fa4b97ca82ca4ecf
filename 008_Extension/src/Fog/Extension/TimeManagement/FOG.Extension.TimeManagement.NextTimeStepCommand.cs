/*
 * Advances the simulation result timer by one time step when this toolbar button is clicked. The
 * constructor sets the bitmap, category, caption and command name. IsEnabled reads the current
 * project's simulation, its result manager and that manager's timer. It disables the button while
 * there is no result, while the timer is animating, or when the timer already sits on the last
 * step.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.TimeManagement {
    [System.Runtime.InteropServices.ProgId("FOG.Extension.TimeManagement.NextTimeStepCommand")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("54F90B26-AA91-4148-8A4E-23785F3F65BF")]
    [System.Runtime.InteropServices.ComVisible(true)]

    public sealed class NextTimeStepCommand : FogMxCommand {

        /// <summary>
        /// Identifier the toolbar uses to add this button; it matches the ProgId attribute.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.TimeManagement.NextTimeStepCommand";

        public NextTimeStepCommand()
            : base() {
            this.BitmapName = "FOG.Extension.TimeManagement.res.NextTimeStepCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGTimeManagement_NextTimeStepCommand";
        }

        /// <summary>
        /// The same resource text serves as caption, message and tooltip, registered under
        /// ProjectTypes.Unknown.
        /// </summary>
        public override void ResetCaptionMessageTooltip() {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.NEXT_TIME_STEP_COMMAND);
        }

        /// <summary>
        /// Steps forward once; the disabled state on the last step keeps this from being offered
        /// there.
        /// </summary>
        protected override void OnClicked() {
            CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.
                GoToNextTimeStep();
        }

        /// <summary>
        /// The guard compares CurrentTimeStep with LastTimeStep because a forward step is only
        /// meaningful before the end. Any exception during the lookup is swallowed and leaves the
        /// result false.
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
                                && timer.CurrentTimeStep != timer.LastTimeStep;
                    }
                }
                catch (Exception) {
                }
            }
            return result;
        }
    }
}
