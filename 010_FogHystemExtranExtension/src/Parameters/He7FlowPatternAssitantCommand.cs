/*
 * Menu command that asks the current project's parameter set manager for its assistants factory
 * and runs the flow pattern assistant. Not-applicable data is reported as an info message. The
 * command is enabled only for HystemExtran7 projects whose workspace is being edited.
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
    /// Command for openingHystemExtran assitant for definition of flow patterns
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7FlowPatternAssitantCommand")]
    [Guid("f11f0a0a-dfe9-43c3-b20f-a62d52679a3e")]
    public class He7FlowPatternAssitantCommand : FogMxCommand
    {
        public He7FlowPatternAssitantCommand()
        {
            // Caption, message and tooltip come from one resource string, set for
            // ProjectTypes.Unknown.
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7FlowPatternAssitantCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.FLOW_PATTERN_ASSISTANT);
        }

        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager is cast directly; if it lacks the provider interface,
                // InvalidCastException is thrown and not caught here.
                IHe7NativeAssistantsFactory assistantsFactory = ((IHe7NativeAssistantsFactoryProvider)
                    CurrentProjectStructure.ParameterSetManager)
                    .NativeAssistantsFactory;
                assistantsFactory.CreateFlowPatternAssistant().Run();
            }
            catch (NotApplicableDataException excep)
            {
                // Only the not-applicable case is turned into a message, shown as info; other
                // exceptions propagate.
                Context.ShowInfoMessage(excep.Message);
            }
        }

        protected override bool IsEnabled()
        {
            // The workspace cast and edit-state check are evaluated only when the project is
            // HystemExtran7, due to && short-circuiting.
            return base.IsEnabled() && 
                CurrentProjectType == FOG.Interfaces.ProjectTypes.HystemExtran7 &&
                   Context.IsWorkspaceInEditState(((IFogDbContext)CurrentProject.Structure).Workspace);
        }
    }
}
