/*
 * Menu command that runs the risk class assistant from the native assistants factory behind the
 * project's parameter set manager. Unlike the sibling assistant commands, it is enabled only if
 * the HystemExtran7 input settings also have ShowExtensions set and the workspace is in edit
 * state. A NotApplicableDataException from the assistant becomes an information message.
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
    [System.Runtime.InteropServices.Guid("0B2DD53A-1098-4278-88F0-2608CD135ED8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.HeRiskClassAssistantCommand")]
	public class HeRiskClassAssistantCommand : FogMxCommand
	{
        #region Constructor

		public HeRiskClassAssistantCommand()
		{
			ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Parameters_HeRiskClassAssistantCommand";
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
		                             Resources.RISK_CLASS_ASSISTANT);
		}
        #endregion

        protected override void OnClicked()
        {
            try
            {
                // The parameter set manager must implement IHe7NativeAssistantsFactoryProvider.
                // Exceptions other than NotApplicableDataException are not caught here.
                var nativeAssistantsFactoryProvider = (IHe7NativeAssistantsFactoryProvider) CurrentProjectStructure.ParameterSetManager;
                nativeAssistantsFactoryProvider.NativeAssistantsFactory.CreateRiskClassAssistant().Run();
            }
            catch (NotApplicableDataException ex)
            {
                Context.ShowInfoMessage(ex.Message);
            }
        }

		protected override bool IsEnabled()
		{
			// ShowExtensions is evaluated after the HystemExtran7 check, so its cast to
			// IHe7InputSettings never runs for other project types. It also comes before the
			// edit-state check.
			return base.IsEnabled() &&
                   (CurrentProjectType == ProjectTypes.HystemExtran7) &&
                    ShowExtensions &&
                    Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}

        /// <summary>
        /// Reads the flag from the project's input settings, which must implement IHe7InputSettings
        /// for the cast to succeed.
        /// </summary>
        private bool ShowExtensions
        {
            get { return ((IHe7InputSettings)CurrentProject.SettingsManager.InputSettings).ShowExtensions; }
        }
	}
}
