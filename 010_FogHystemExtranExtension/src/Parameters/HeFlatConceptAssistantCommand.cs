/*
 * Menu command that runs the flat concept assistant created by the native assistants factory
 * behind the project's parameter set manager. It is enabled only for HystemExtran7 projects whose
 * workspace is in edit state. A NotApplicableDataException from the assistant is shown as
 * information.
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
    [System.Runtime.InteropServices.Guid("F0DF703F-FC08-4D31-83E0-E3B54F914264")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.HeFlatConceptAssistantCommand")]
	public class HeFlatConceptAssistantCommand : FogMxCommand
	{
        #region Constructor

		public HeFlatConceptAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_HeFlatConceptAssistantCommand";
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
		                             Resources.FLAT_CONCEPT_ASSISTANT);
		}

        #endregion

        protected override void OnClicked()
        {
            try
            {
                // The cast requires IHe7NativeAssistantsFactoryProvider on the parameter set
                // manager. Only NotApplicableDataException is caught, and every other exception
                // leaves this method.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateFlatConceptAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
		}

		protected override bool IsEnabled()
		{
			// CurrentProject.Structure is read last, only once base.IsEnabled() and the project
			// type check are true.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
	}
}
