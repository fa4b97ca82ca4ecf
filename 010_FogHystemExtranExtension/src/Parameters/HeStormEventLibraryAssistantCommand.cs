/*
 * Menu command that runs the storm event library assistant supplied by the native assistants
 * factory behind the project's parameter set manager. It is enabled only for HystemExtran7
 * projects whose workspace is in edit state. A NotApplicableDataException from the assistant is
 * reported as an information message.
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
    [System.Runtime.InteropServices.Guid("7BFD46ED-93E7-4D37-9B7C-FF1F33F9DE90")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.HeStormEventLibraryAssistantCommand")]
	public class HeStormEventLibraryAssistantCommand : FogMxCommand
	{
        #region Constructor

		public HeStormEventLibraryAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_HeStormEventLibraryAssistantCommand";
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
		                             Resources.STORM_EVENT_LIBRARY_COMMAND);
		}
        #endregion

        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager is cast to IHe7NativeAssistantsFactoryProvider. Only
                // NotApplicableDataException is handled here, and other exceptions reach the
                // caller.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateStormEventLibraryAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// Short-circuit order means CurrentProject.Structure is read only after the base and
			// HystemExtran7 checks have succeeded.
			return base.IsEnabled() &&
                   (CurrentProjectType == ProjectTypes.HystemExtran7) &&
                    Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
	}
}
