/*
 * Command that shows statistics for the current project's network and turns each expected failure
 * into a user message instead of letting it escape.
 */
using System;
using FOG.Common;
using FOG.Project.Catchment;
using FOG.Interfaces;

namespace Fog.Extension.Network
{
	public abstract class NetworkStatisticsCommand : Impl.FogMxCommand
	{
		public NetworkStatisticsCommand()
		{
			BitmapName = "Fog.Extension.Network.res.NetworkStatisticsCommand.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Network_NetworkStatisticsCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.GET_NETWORK_STATISTICS_COMMAND);

		protected override void OnClicked()
		{
			try
			{
				CurrentProject.Structure.Network.ShowNetworkStatistics();
			}
			catch (OperationAbortedException)
			{
				// A cancelled operation shows a fixed information text, while catchment and
				// invalid-operation errors show their own message as an error.
				Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
			}
			catch (FogCatchmentException ex)
			{
				Context.ShowErrorMessage(ex.Message);
			}
			catch (InvalidOperationException ex) 
			{
				Context.ShowErrorMessage(ex.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
		}
	}
}
