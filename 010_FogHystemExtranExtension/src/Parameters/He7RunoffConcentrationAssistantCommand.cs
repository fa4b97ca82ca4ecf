/*
 * Menu command that asks the native assistants factory, reached by casting the project's parameter
 * set manager, for a runoff concentration assistant and runs it. It is enabled only for
 * HystemExtran7 projects whose workspace is being edited. If the assistant finds the data not
 * applicable, its message is shown as information.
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
    [System.Runtime.InteropServices.Guid("67468b8b-badf-4255-9a42-c0206303b5fe")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.He7RunoffConcentrationAssistantCommand")]
	public class He7RunoffConcentrationAssistantCommand : FogMxCommand
	{
        #region Constructor

		public He7RunoffConcentrationAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7RunoffConcentrationAssistantCommand";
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
		                             Resources.RUNOFF_CONCENTRATION_ASSISTANT);
		}

        #endregion

        protected override void OnClicked()
		{
            try
            {
                // The cast to IHe7NativeAssistantsFactoryProvider must succeed. Only
                // NotApplicableDataException is handled here, and any other exception reaches the
                // caller.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateRunoffConcentrationAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// The edit-state check reads CurrentProject.Structure, so it comes last, after the
			// base and project type checks have passed.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}

	}
}
