/*
 * Menu command that asks the current project's parameter set manager for its assistants factory
 * and runs the point source creation assistant. Data that does not apply is reported as an info
 * message. The command is enabled only for HystemExtran7 projects whose workspace is being edited.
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
    /// Command for opening HystemExtran assitant for creation of point sources
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7CreatePointSourcesAssistantCommand")]
    [Guid("c0e67e19-6223-4500-962c-0d7598619f09")]
    public class He7CreatePointSourcesAssistantCommand : FogMxCommand
    {
        public He7CreatePointSourcesAssistantCommand()
        {
            // The caption must be set up before use; it is registered under ProjectTypes.Unknown
            // from one resource string.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7CreatePointSourcesAssistantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.CREATE_POINT_SOURCES_ASSISTANT);
        }

        protected override void OnClicked()
        {
            try
            {
                // Unchecked cast: if the parameter set manager lacks the provider interface,
                // InvalidCastException escapes OnClicked.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreatePointSourceCreationAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // The exception's own message is shown as info, not as an error; other exception
                // types are not handled here.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // The workspace cast is evaluated only after the project type check succeeds, because
            // && stops at the first false operand.
            return base.IsEnabled() &&
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
