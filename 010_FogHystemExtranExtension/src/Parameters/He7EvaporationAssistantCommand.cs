/*
 * Menu command that runs the evaporation assistant created by the assistants factory of the
 * current project's parameter set manager. A NotApplicableDataException becomes an info message.
 * The command is enabled only for HystemExtran7 projects whose workspace is in edit state.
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
    /// Command for opening HystemExtran assitant for specification of evaporation
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7EvaporationAssistantCommand")]
    [Guid("ddaed3f4-cde4-4548-8873-32c46163570f")]
    public class He7EvaporationAssistantCommand : FogMxCommand
    {
        public He7EvaporationAssistantCommand()
        {
            // The caption, message and tooltip are taken from one resource string and registered
            // under ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7EvaporationAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.EVAPORATION_ASSISTANT);
        }

        protected override void OnClicked()
        {
            try
            {
                // This cast is not checked; a parameter set manager without the provider interface
                // throws InvalidCastException, which is outside the handled exception type.
                IHe7NativeAssistantsFactory assistantsFactory = 
                    ((IHe7NativeAssistantsFactoryProvider)
                        CurrentProjectStructure.ParameterSetManager)
                   .NativeAssistantsFactory;
                assistantsFactory.CreateEvaporationAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // The exception message is shown to the user as info; other exceptions are not
                // handled in this method.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // && stops at the first false operand, so the IFogDbContext cast runs only for
            // HystemExtran7 projects.
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
