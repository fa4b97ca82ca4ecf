/*
 * Registers the shared network statistics command for this extension under its own GUID, ProgId
 * and command name. It marks the command as opening a dialog and takes its caption text from the
 * MODEL_OVERVIEW_COMMAND resource.
 */
using FOG.Interfaces;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("b0ed0a20-4fbe-4bd6-bec6-74675c2143a3")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.NetworkStatisticsCommand")]
	public sealed class NetworkStatisticsCommand : Fog.Extension.Network.NetworkStatisticsCommand
	{
		#region Constructor

		public NetworkStatisticsCommand()
		{
			CommandName = "Fog_HystemExtran_Extension_Network_NetworkStatisticsCommand";
		}

		#endregion

		#region Base overrides

		protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}

		/// <summary>
		/// Replaces the base caption, message and tooltip text with this extension's resource
		/// string, passed with ProjectTypes.Unknown.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
		    SetCaptionMessageTooltip(ProjectTypes.Unknown,
		                             Resources.MODEL_OVERVIEW_COMMAND);
		}
		#endregion
	}
}
