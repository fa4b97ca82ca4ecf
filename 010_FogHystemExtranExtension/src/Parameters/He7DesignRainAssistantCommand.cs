/*
 * Menu command that runs the design rain assistant obtained through the assistants factory of the
 * current project's parameter set manager. It turns NotApplicableDataException into an info
 * message and is enabled only for HystemExtran7 projects in an edited workspace.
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
    /// Command for opening HystemExtran assitant for definition of design rains
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7DesignRainAssistantCommand")]
    [Guid("92893DAC-3A41-4D30-9395-DE0FA27CDC64")]
    public class He7DesignRainAssistantCommand : FogMxCommand
    {
        public He7DesignRainAssistantCommand() {
            // Sets caption, message and tooltip from one resource string, registered under
            // ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7DesignRainAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.DESIGN_RAIN_ASSISTANT);
        }

        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager is cast without a check; a manager without the
                // provider interface throws InvalidCastException here.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreateDesignRainAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // Only the not-applicable case is reported; other exceptions propagate to the
                // caller.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // Because && short-circuits, the IFogDbContext cast is reached only when the project
            // type is HystemExtran7.
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
