/*
 * Narrows the shared deletion command to info points: of the elements it checks, CanDeleteElement
 * accepts only those whose layer set is named "Info".
 */
using FOG.Interfaces;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using Fog.Extension.Network.Design;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F7349DF6-7861-41FA-977B-D10F1D11420A")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.DeleteSelectedInfoPointsCommand")]
	public class DeleteSelectedInfoPointsCommand : BaseDeletionCommand
	{
		#region Constructor
		public DeleteSelectedInfoPointsCommand()		
		{
            ResetCaptionMessageTooltip();
            CommandName = "Network_DeleteSelectedInfoPointsCommand";
		}

		#endregion

		#region AbstractFogCommmand Overrides

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.DELETE_SELECTED_INFO_POINTS);
		}
		#endregion


		public override bool CanDeleteElement(IFogElement element)
		{
            // The element is cast to IFogDataLayerSet, and its InternalName is compared exactly
            // and case-sensitively. Any other name, including null, gives false.
            return ((IFogDataLayerSet)element).InternalName == "Info";
		}
	}
}
