/*
 * Moves the simulation result timer to its first time step when this toolbar button is clicked.
 * The constructor sets the bitmap resource, category, caption and command name. OnClicked calls
 * the timer directly. IsEnabled decides whether the button can be clicked by walking from the
 * current project to its simulation, result manager and timer.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Base;
using Fog.Extension.Impl;

namespace FOG.Extension.TimeManagement {
    [System.Runtime.InteropServices.ProgId("FOG.Extension.TimeManagement.FirstTimeStepCommand")]
    [System.Runtime.InteropServices.Guid("C1B54DF5-FC44-4a5b-A968-0317DF16BCB1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class FirstTimeStepCommand : FogMxCommand {

        /// <summary>
        /// ProgID string, equal to the ProgId attribute; the time management toolbar adds this
        /// button by this value.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.TimeManagement.FirstTimeStepCommand";

        public FirstTimeStepCommand()
            : base() {
            this.BitmapName = "FOG.Extension.TimeManagement.res.FirstTimeStepCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGTimeManagement_FirstTimeStepCommand";
        }

        /// <summary>
        /// Caption, message and tooltip all come from one resource string, set for
        /// ProjectTypes.Unknown.
        /// </summary>
        public override void ResetCaptionMessageTooltip() {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.FIRST_TIME_STEP_COMMAND);
        }

        /// <summary>
        /// Reaches the timer through the project's simulation and result manager.
        /// </summary>
        protected override void OnClicked() {
            CurrentProject.Structure.Simulation.ResultManager.SimulationTimer.
                GoToFirstTimeStep();
        }

        /// <summary>
        /// Enabled only when the base check passes, the project is not
        /// IsCurrentProjectHystemExtran, a result exists, no animation runs and the timer is not
        /// already on its first step; any exception while reading the chain leaves the button
        /// disabled.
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
                                && timer.FirstTimeStep != timer.CurrentTimeStep;
                    }
                }
                catch (Exception) {
                }
            }
            return result;
        }
    }
}
