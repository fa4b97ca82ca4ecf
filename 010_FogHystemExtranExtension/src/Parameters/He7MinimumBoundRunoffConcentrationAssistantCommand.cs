/*
 * Menu command that builds a He7MinimumBoundRunoffConcentrationAssistant over the current project
 * structure and runs it through its parameter dialog. Cancelling, validation failures and other
 * errors each get their own message. The command is enabled only for HystemExtran7 projects whose
 * workspace is in edit state.
 */
using System;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.RunoffConcentration;
using FOG.Project.HystemExtran7.Properties;
using Fog.Extension.Impl;

namespace Fog.HystemExtran.Extension.Parameters
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("86097733-9265-4A45-837A-3037593C2DCC")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Parameters.He7MinimumBoundRunoffConcentrationAssistantCommand")]
	public class He7MinimumBoundRunoffConcentrationAssistantCommand : FogMxCommand
	{
		#region Constructor

		public He7MinimumBoundRunoffConcentrationAssistantCommand()
		{
			ResetCaptionMessageTooltip();
		    CommandName = "Fog_HystemExtran_Extension_Parameters_He7MinimumBoundRunoffConcentrationAssistantCommand";
		}

        #endregion

        #region AbstractFogCommmand Overrides

        protected override bool IsDialogOpeningCommand
		{
		    get { return true; }
		}

		public override void ResetCaptionMessageTooltip()
		{
		    // The caption text comes from the HystemExtran7 project resources, while the cancel
		    // message below comes from the FOG.Common resources.
		    SetCaptionMessageTooltip(ProjectTypes.Unknown,
		                             Resources.GEOMETRIC_RUNOFF_CONCENTRATION_ASSISTANT);
		}

	    #endregion

		protected override void OnClicked()
		{
			try
			{
				var assistant = new He7MinimumBoundRunoffConcentrationAssistant(CurrentProjectStructure);
				assistant.PerformWithParameterDialog();
			}
			catch (OperationAbortedException)
			{
				Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
			}
			catch (FogValidationException ex)
			{
				Context.ShowErrorMessage(ex.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}

		protected override bool IsEnabled()
		{
			// CurrentProject.Structure is read only after the base check and the project type
			// check have succeeded.
			return base.IsEnabled() && (CurrentProjectType == ProjectTypes.HystemExtran7) && Context.IsWorkspaceInEditState((CurrentProject.Structure).Workspace);
		}
	}
}
