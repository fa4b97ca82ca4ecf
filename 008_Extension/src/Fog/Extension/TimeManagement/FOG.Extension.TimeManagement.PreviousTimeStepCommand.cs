/*
 * Moves the simulation result timer back by one time step when this toolbar button is clicked. The
 * constructor sets the bitmap, category, caption and command name. IsEnabled walks from the
 * current project through its simulation and result manager to the timer. It allows the click only
 * when a result exists, no animation runs and the timer is past its first step.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Extension.Base;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.TimeManagement {
    [System.Runtime.InteropServices.Guid("6927C093-C50B-4c19-91ED-74E20C7EA6B7")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.TimeManagement.PreviousTimeStepCommand")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class PreviousTimeStepCommand : FogMxCommand
    {

        /// <summary>
        /// ProgID constant, equal to the ProgId attribute, used by the toolbar to insert this
        /// button before the time text box.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.TimeManagement.PreviousTimeStepCommand";

        public PreviousTimeStepCommand()
            : base() {
            this.BitmapName = "FOG.Extension.TimeManagement.res.PreviousTimeStepCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGTimeManagement_PreviousTimeStepCommand";
        }

        /// <summary>
        /// Caption, message and tooltip share one resource string under ProjectTypes.Unknown.
        /// </summary>
        public override void ResetCaptionMessageTooltip() {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.PREVIOUS_TIME_STEP_COMMAND);
        }

        /// <summary>
        /// Steps back once; IsEnabled keeps this from being offered on the first step.
        /// </summary>
        protected override void OnClicked() {
            CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.GoToPreviousTimeStep();
        }

        /// <summary>
        /// Mirrors the next step check at the other end. When CurrentTimeStep equals FirstTimeStep
        /// the result stays false, and so does any case where reading the chain throws.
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
                                && timer.CurrentTimeStep != timer.FirstTimeStep;
                    }
                }
                catch (Exception) {
                }
            }
            return result;
        }
    }
}
