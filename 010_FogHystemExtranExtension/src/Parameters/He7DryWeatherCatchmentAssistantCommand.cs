/*
 * Menu command that obtains the assistants factory from the current project's parameter set
 * manager and runs its dry weather catchment assistant. A NotApplicableDataException is shown as
 * an info message, and the command is enabled only for HystemExtran7 projects whose workspace is
 * in edit state.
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
    /// Command for opening HystemExtran assitant for definiton of dry weather catchments
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7DryWeatherCatchmentAssistantCommand")]
    [Guid("C3D4EFDA-2C1F-43BE-8BAC-30DF473C6248")]
    public class He7DryWeatherCatchmentAssistantCommand : FogMxCommand
    {
        public He7DryWeatherCatchmentAssistantCommand()
        {
            // One resource string supplies caption, message and tooltip, registered under
            // ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7DryWeatherCatchmentAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.DRY_WEATHER_CATCHMENT_ASSISTANT);
        }

        protected override void OnClicked()
        {
            try
            {
                // Unchecked cast of the parameter set manager; if it does not implement the
                // provider interface, an InvalidCastException is thrown and not caught below.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreateDryWeatherCatchmentAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // Only this exception type is turned into a message, and it is shown as info
                // rather than as an error.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // The project type test runs before the workspace cast, and && skips the cast for any
            // other project type.
            return base.IsEnabled() &&
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
