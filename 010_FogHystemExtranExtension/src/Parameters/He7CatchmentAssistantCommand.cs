/*
 * Menu command that runs the catchment assistant supplied by the current project's parameter set
 * manager. A not-applicable-data case is shown as an info message, and the command is enabled only
 * for HystemExtran7 projects whose workspace is in edit state.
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
    /// Command for opening HystemExtran assitant for definiton of catchment parameteres
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7CatchmentAssistantCommand")]
    [Guid("678A01E3-A103-4736-9429-D5DEC185D5E5")]
    public class He7CatchmentAssistantCommand : FogMxCommand
    {
        public He7CatchmentAssistantCommand()
        {
            // Caption, message and tooltip come from one resource string registered under
            // ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7CatchmentAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.CATCHMENT_ASSISTANT_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The cast is unchecked: a parameter set manager that does not implement the
                // provider interface throws InvalidCastException, which this method does not
                // catch.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreateCatchmentAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // Only NotApplicableDataException becomes a message; any other exception leaves
                // OnClicked.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // && short-circuits, so the IFogDbContext cast and the workspace edit-state check run
            // only for HystemExtran7 projects.
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
