/*
 * A command that has the HystemExtran 7 catchment engine fill storm catchments with areas. It
 * turns the engine's known exceptions into information or warning messages, and it shares the
 * enablement rule of the divide command: HystemExtran 7 projects with the workspace in edit state.
 */
using FOG.Common;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.Properties;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
	[ComVisible(true)]
	[Guid("0eebfcc0-28e6-4905-84b4-e3855e83365a")]
	[ProgId("Fog.HystemExtran.Extension.Catchment.He7FillCatchmentsWithAreaCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	public class He7FillCatchmentsWithAreaCommand : FogMxCommand
	{
		#region Constructors
		public He7FillCatchmentsWithAreaCommand()
		{
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.FillCatchmentsWithAreaCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Fog_HystemExtran_Extension_Catchment_He7FillCatchmentsWithAreaCommand";
		}
		#endregion Constructors
		protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[] { 
				Fog.HystemExtran.Extension.Properties.Resources.FILL_CATCHMENT_WITH_AREAS_COMMAND_CAPTION });

		}
		protected override void OnClicked()
		{
		    // Both aborted operations and inapplicable data are shown as information, while
		    // validation failures appear as warnings. The general Exception catch must remain
		    // last.
		    try
		    {
		        ((IHe7CatchmentEngine)CurrentProject.Structure.Catchment).FillStormCatchmentsWithAreas();
		    }
		    catch (OperationAbortedException ex)
		    {
		        Context.ShowInfoMessage(ex.Message);
		    }
		    catch (NotApplicableDataException ex)
		    {
		        Context.ShowInfoMessage(ex.Message);
		    }
		    catch (FogValidationException ex)
		    {
		        Context.ShowWarningMessage(ex.Message);
		    }
		    catch (Exception ex)
		    {
		        Context.ShowUnknownErrorMessage(ex);
		    }
		}
			
		/// <summary>
		/// Short-circuit order means the edit-state query runs only after the base check and the
		/// project-type check pass.
		/// </summary>
		protected override bool IsEnabled()
		{
			return base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 && Context.IsWorkspaceInEditState(CurrentProject.Structure.Workspace);
		}
	}
}
