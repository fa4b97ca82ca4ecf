/*
 * A command that asks the HystemExtran 7 catchment engine to split site areas along catchment
 * borders. Failures are reported as messages instead of escaping the click handler. It is enabled
 * only for HystemExtran 7 projects whose workspace is in edit state.
 */
using FOG.Common;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.Properties;
using System;
using System.Windows.Forms;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
	[global::System.Runtime.InteropServices.Guid("42b340b6-a5c4-41ed-b124-430ac262aa04")]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Catchment.He7DivideSiteAreasOnCatchmentBorderCommand")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class He7DivideSiteAreasOnCatchmentBorderCommand : FogMxCommand
	{
		#region Constructors
		public He7DivideSiteAreasOnCatchmentBorderCommand()
		{
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.DivideSiteAreasOnCatchmentBorderCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Fog_HystemExtran_Extension_Catchment_He7DivideSiteAreasOnCatchmentBorderCommand";
		}
		#endregion Constructors
		protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] { 
				Fog.HystemExtran.Extension.Properties.Resources.DIVIDE_SITE_AREAS_ON_CATCHMENT_BORDER_COMMAND_CAPTION });

		}
		protected override void OnClicked()
		{
		    // Aborted operations are shown as information, inapplicable data as a warning, and
		    // anything else as an unknown error. The specific catches must stay ahead of the
		    // general Exception catch, as C# requires.
		    try
		    {
		        // With no catchment, a click does nothing and shows no message.
		        if (CurrentProject.Structure.Catchment != null)
		        {
		            ((IHe7CatchmentEngine)CurrentProject.Structure.Catchment).DivideSiteAreasOnCatchmentBorder();
		        }
		    }
		    catch (OperationAbortedException ex)
		    {
		        Context.ShowInfoMessage(ex.Message);
		    }
		    catch (NotApplicableDataException ex)
		    {
		        Context.ShowWarningMessage(ex.Message);
		    }
		    catch (Exception ex)
		    {
		        Context.ShowUnknownErrorMessage(ex);
		    }
		}
			
		/// <summary>
		/// The conditions are evaluated left to right with short-circuiting, so the workspace
		/// edit-state query runs only once the base check passes and the project is HystemExtran 7.
		/// </summary>
		protected override bool IsEnabled()
		{
		    return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 && Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
		}
	}
}
