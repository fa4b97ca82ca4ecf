/*
 * Adds a toolbar-type command that shows or hides the network toolbar, named by the ProgID string
 * it docks. The constructor sets that ProgID, the bitmap, the category, the caption and the
 * command name.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Project = FOG.Extension.Properties.Resources;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Summary description for NetworkToolbarOnOffCommand.
	/// </summary>
	[Guid("C5C26760-EA12-4f3f-B09E-DBD9EF0C8EF6")]
	[ComVisible(true)]
	[ProgId("FOG.Extension.Network.NetworkToolbarOnOffCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class NetworkToolbarOnOffCommand : FogMxCommand
	{
		public NetworkToolbarOnOffCommand()
		{
			ButtonType = FogButtonTypes.Toolbar;
			// The literal ProgID must match the one declared on the network toolbar class, or the
			// button has no toolbar to dock.
			SetDockedToolBarProgIDs(ProjectTypes.Unknown, new[] { "FOG.Extension.Network.NetworkToolbar" });
            // Resolves to FOG.Extension.Network.res.NetworkToolbarOnOffCommand.bmp, taken from the
            // runtime type name.
            BitmapName = $"FOG.Extension.Network.res.{GetType().Name}.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_NetworkToolbarOnOffCommand";
		}

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.NETWORK_TOOLBAR_COMMAND_CAPTION });
        }
	}
}
