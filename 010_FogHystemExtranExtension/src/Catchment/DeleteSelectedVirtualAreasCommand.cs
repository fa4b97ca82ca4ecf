/*
 * Deletes the selected virtual areas through the base deletion command. CanDeleteElement restricts
 * it to the layer set named VirtualArea, the same element name that CreateVirtualAreaTool creates.
 */
using FOG.Common;
using Fog.Extension.Network.Design;
using FOG.Interfaces;
using System;

namespace Fog.HystemExtran.Extension.Catchment
{
	[global::System.Runtime.InteropServices.Guid("7AAE8E88-AC8B-413C-9E77-81B0C6D00879")]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Catchment.DeleteSelectedVirtualAreasCommand")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DeleteSelectedVirtualAreasCommand : BaseDeletionCommand
	{
		public DeleteSelectedVirtualAreasCommand()
		{
			BitmapName = "Fog.HystemExtran.Extension.Catchment.res.DeleteSelectedVirtualAreasCommand.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Catchment_DeleteSelectedVirtualAreasCommand";
		}

	    public override void ResetCaptionMessageTooltip()
	    {
	        SetCaptionMessageTooltip(ProjectTypes.Unknown, new string[]
	        {
	            Fog.HystemExtran.Extension.Properties.Resources.DELETE_SELECTED_VIRTUAL_AREAS
	        });
	    }

		#region BaseDeletionCommand

		/// <summary>
		/// The element is cast to IFogDataLayerSet, so any other element type throws
		/// InvalidCastException. Only the exact internal name VirtualArea passes.
		/// </summary>
		public override bool CanDeleteElement(IFogElement element)
		{
		    return ((IFogDataLayerSet)element).InternalName == "VirtualArea";
		}

		#endregion
	}
}
