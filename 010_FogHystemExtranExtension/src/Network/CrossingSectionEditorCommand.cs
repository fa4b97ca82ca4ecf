/*
 * Menu command that runs the special cross-sections workflow, which it gets from the native
 * assistants factory behind the project's parameter set manager. It is enabled only for
 * HystemExtran7 projects whose workspace is in edit state. A NotApplicableDataException from the
 * workflow is shown as an information message rather than as an error.
 */
using System;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("c3102cd4-229d-4b28-8165-9bfe52cd49f9")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.CrossingSectionEditorCommand")]
	public sealed class CrossingSectionEditorCommand : FogMxCommand
	{
		#region Constructor
		public CrossingSectionEditorCommand()			
		{
		    CommandName = "Fog_HystemExtran_Extension_Network_CrossingSectionEditorCommand";
		    BitmapName = "Fog.Extension.Network.res.CrossingSectionEditor.bmp";
			ResetCaptionMessageTooltip();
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
		                             Resources.SPECIAL_SECTION_EDITOR_COMMAND);
		}
		#endregion
        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager must implement IHe7NativeAssistantsFactoryProvider.
                // Only NotApplicableDataException is caught, so any other exception leaves this
                // method.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateSpecialCrossSectionsWorkflow().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// Short-circuit order matters: CurrentProject.Structure is read only after
			// base.IsEnabled() and the project type check have both passed.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
      
	}
}
