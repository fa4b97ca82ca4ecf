/*
 * Menu command that runs the measurement data workflow from the assistants factory of the current
 * project's parameter set manager. Not-applicable data is shown as an info message. The command is
 * enabled only for HystemExtran7 projects whose workspace is in edit state.
 */
using FOG.Common.Controls;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using FogHeInterfaces;
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Parameters
{
    /// <summary>
    /// Command for openting HystemExtran assitant for specification of measurement data
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7MeasurementDataCommand")]
    [Guid("3BDB016B-979E-43AD-80A4-2D7CDA1C9112")]
    public class He7MeasurementDataCommand : FogMxCommand
    {
        public He7MeasurementDataCommand()
        {
            // A single resource string supplies caption, message and tooltip under
            // ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7MeasurementDataCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.MEASUREMENT_DATA);
        }

        protected override void OnClicked()
        {
            try
            {
                // Unchecked cast: a parameter set manager without the provider interface throws
                // InvalidCastException, which is not handled below.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreateMeasurementDataWorkflow().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // Only NotApplicableDataException is caught, and it is reported as info.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // && short-circuits, so the IFogDbContext cast runs only after the HystemExtran7 check
            // passes.
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
