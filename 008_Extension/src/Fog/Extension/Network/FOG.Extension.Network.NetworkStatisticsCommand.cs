/*
 * Adds a command that asks the current project's network to show its statistics. It does not
 * override IsEnabled, so enablement comes from the base class alone.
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
	/// Summary description for NetworkStatisticsCommand.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.Network.NetworkStatisticsCommand")]
	[Guid("A1D9467A-B1FC-4ff7-AB43-A43F79240EE1")]
	[ComVisible(true)]
	public sealed class NetworkStatisticsCommand : FogMxCommand
	{
		public NetworkStatisticsCommand()
		{
            // The bitmap resource name comes from the runtime type name:
            // FOG.Extension.Network.res.NetworkStatisticsCommand.bmp.
            BitmapName = $"FOG.Extension.Network.res.{GetType().Name}.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Network_NetworkStatisticsCommand";
		}

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.GET_NETWORK_STATISTICS_COMMAND });
        }

        protected override void OnClicked()
		{
			// The network object does all the work. A click only forwards the request.
			CurrentProject.Structure.Network.ShowNetworkStatistics();
		}
	}
}
