/*
 * Menu command that runs the soil class assistant from the native assistants factory behind the
 * project's parameter set manager. It is enabled only for HystemExtran7 projects whose workspace
 * is in edit state. A NotApplicableDataException from the assistant turns into an information
 * message.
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
    [System.Runtime.InteropServices.Guid("28a0d757-413a-4d37-a8f8-411d73df4e2f")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.He7SoilClassAssistantCommand")]
	public class He7SoilClassAssistantCommand : FogMxCommand
	{
        #region Constructor

		public He7SoilClassAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_He7SoilClassAssistantCommand";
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
		                             Resources.SOIL_CLASS_ASSISTANT);
		}
        #endregion
		
        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager must implement IHe7NativeAssistantsFactoryProvider.
                // This handler catches only NotApplicableDataException, so other exceptions
                // propagate.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateSoilClassAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// Thanks to short-circuit evaluation, CurrentProject.Structure is reached only after
			// the base and HystemExtran7 checks have passed.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}

	}
}
