/*
 * Menu command that runs the pipe loss assistant created by the native assistants factory behind
 * the project's parameter set manager. It is enabled only for HystemExtran7 projects whose
 * workspace is in edit state. A NotApplicableDataException raised by the assistant is shown as an
 * information message.
 */
using System;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Parameters
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AA3F7594-71D5-4C8B-B8AF-05E252B4B066")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.He7PipeLossesAssistantCommand")]
	public class He7PipeLossesAssistantCommand : FogMxCommand
	{
		#region Constructor

		public He7PipeLossesAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7PipeLossesAssistantCommand";
		}

        #endregion

        #region AbstractFogCommmand Overrides

        protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}

		public override void ResetCaptionMessageTooltip()
		{
		    SetCaptionMessageTooltip(ProjectTypes.Unknown,
		                             Resources.PIPE_LOSSES_ASSITANT);
		}
        #endregion

        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager has to implement IHe7NativeAssistantsFactoryProvider.
                // Exceptions other than NotApplicableDataException propagate out of this method.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreatePipeLossAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// The && chain stops early, so CurrentProject.Structure is read only when the base
			// check has passed and the project is HystemExtran7.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}

    }

}
