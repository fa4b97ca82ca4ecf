/*
 * Deletes the selected stormwater treatments. The base deletion command performs the deletion and
 * consults CanDeleteElement to decide which elements qualify, and this override accepts only the
 * layer set named StormwaterTreatment.
 */
using FOG.Common;
using Fog.Extension.Network.Design;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using System;

namespace Fog.HystemExtran.Extension.Catchment
{
	[global::System.Runtime.InteropServices.Guid("EF30599C-9FF2-4B0F-9F63-E029F1563BEB")]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Catchment.DeleteSelectedStormwaterTreatmentsCommand")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DeleteSelectedStormwaterTreatmentsCommand : BaseDeletionCommand
	{
		public DeleteSelectedStormwaterTreatmentsCommand()
		{
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.DeleteStomwaterTreatmentCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Catchment_DeleteSelectedStormwaterTreatmentsCommand";
		}

	    public override void ResetCaptionMessageTooltip()
	    {
	        SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[]
	        {
	            Fog.HystemExtran.Extension.Properties.Resources.DELETE_SELECTED_STORMWATER_TREATMENTS
	        });
	    }

	    #region BaseDeletionCommand

	    /// <summary>
	    /// The element is cast to IFogDataLayerSet, so an element of any other type throws
	    /// InvalidCastException. The string comparison is exact and case-sensitive.
	    /// </summary>
	    public override bool CanDeleteElement(IFogElement element)
		{
		    return ((IFogDataLayerSet)element).InternalName == "StormwaterTreatment";
		}

		#endregion
	}
}
