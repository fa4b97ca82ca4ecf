/*
 * Sets only the bitmap, the command name and the time-series caption for a command, leaving click
 * handling and enabling to the base class or subclasses.
 */
using FOG.Interfaces;

namespace Fog.Extension.Network
{
	public abstract class TimeSeriesCommand : Impl.FogMxCommand
	{
		protected TimeSeriesCommand()
		{
			BitmapName = "Fog.Extension.Network.res.TimeSeriesEditor.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "Network_TimeSeriesEditorCommand";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.TIME_SERIES_VIEWER_COMMAND_CAPTION);
	}
}
