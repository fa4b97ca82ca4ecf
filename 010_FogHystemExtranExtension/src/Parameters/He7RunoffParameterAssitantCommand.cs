/*
 * Menu command that runs the runoff parameters assistant supplied by the native assistants factory
 * behind the project's parameter set manager. It is enabled only for HystemExtran7 projects in
 * edit state. A NotApplicableDataException from the assistant is reported as an information
 * message instead of an error.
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
    [System.Runtime.InteropServices.Guid("227ec8f7-840e-4fbf-a1d8-23d1daf8d79e")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.He7RunoffParameterAssitantCommand")]
	public class He7RunoffParameterAssitantCommand : FogMxCommand
    {
        #region Constructor

		public He7RunoffParameterAssitantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7RunoffParameterAssitantCommand";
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
		                             Resources.RUNOFF_PARAMETER_ASSISTANT);
		}

        #endregion

        protected override void OnClicked()
		{
            try
            {
                // The parameter set manager is expected to implement
                // IHe7NativeAssistantsFactoryProvider. Any exception besides
                // NotApplicableDataException is left to the caller.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateRunoffParametersAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// The conditions are evaluated left to right and stop at the first false, so the
			// workspace is read only for HystemExtran7 projects.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
	}
}
