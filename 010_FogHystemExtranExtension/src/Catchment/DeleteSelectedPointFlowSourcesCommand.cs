/*
 * Deletes the selected point flow sources. The base deletion command does the work and uses
 * CanDeleteElement to decide which elements it may delete, and this override accepts only the
 * layer set named PointSource.
 */
using FOG.Common;
using Fog.Extension.Network.Design;
using FOG.Interfaces;
using System;

namespace Fog.HystemExtran.Extension.Catchment
{
	[global::System.Runtime.InteropServices.Guid("2308ABFE-CFF4-44C9-96DC-88A867863FA7")]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Catchment.DeleteSelectedPointFlowSourcesCommand")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DeleteSelectedPointFlowSourcesCommand : BaseDeletionCommand
	{
		public DeleteSelectedPointFlowSourcesCommand()
		{
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.DeleteSelectedPointFlowSourcesCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Catchment_DeleteSelectedPointFlowSourcesCommand";
		}

	    public override void ResetCaptionMessageTooltip()
	    {
	        SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[]
	        {
	            Fog.HystemExtran.Extension.Properties.Resources.DELETE_SELECTED_POINT_FLOW_SOURCES
	        });
	    }

		#region BaseDeletionCommand

		/// <summary>
		/// The element is cast to IFogDataLayerSet, so an element that is not a layer set throws
		/// InvalidCastException. The match on the internal name is exact and case-sensitive.
		/// </summary>
		public override bool CanDeleteElement(IFogElement element)
		{
		    return ((IFogDataLayerSet)element).InternalName == "PointSource";
		}

		#endregion
	}
}
