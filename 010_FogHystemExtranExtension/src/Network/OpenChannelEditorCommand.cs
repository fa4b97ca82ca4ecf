/*
 * Menu command that runs the open channel workflow from the native assistants factory behind the
 * project's parameter set manager. It is enabled only for HystemExtran7 projects whose workspace
 * is in edit state. A NotApplicableDataException from the workflow becomes an information message.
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
    [System.Runtime.InteropServices.Guid("D35EEE28-0284-4C00-8D86-3CA94BAD44D7")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.OpenChannelEditorCommand")]
	public class OpenChannelEditorCommand : FogMxCommand
	{
		#region Constructor
		public OpenChannelEditorCommand()			
		{
            CommandName = "Fog_HystemExtran_Extension_Network_OpenChannelEditorCommand";
            // Uses the same bitmap resource as CrossingSectionEditorCommand, so both commands show
            // the same icon.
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
		                             Resources.OPEN_CHANNEL_EDITOR_COMMAND);
		}

        #endregion

        protected override void OnClicked()
        {
            try
            {
                // The cast requires the parameter set manager to implement
                // IHe7NativeAssistantsFactoryProvider. Exceptions other than
                // NotApplicableDataException are not caught here.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateOpenChannelWorkflow().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// CurrentProject.Structure is read only when base.IsEnabled() and the HystemExtran7
			// check have passed first.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
	}
}
