/*
 * Implements the result viewer tool that shows a time series. The base class turns the user's
 * rectangle into a single item ID, and ShowResultInfo hands that ID and the selected time series
 * description to the result manager.
 */
using Fog.Extension;
using FOG.Interfaces;
using FOG.Extension.Properties;

namespace Fog.Extension.Results
{
    public abstract class TimeSeriesViewerTool : ResultViewerTool 
    {
        protected TimeSeriesViewerTool()
        {
            BitmapName = "Fog.Extension.Results.res.TimeSeriesViewerTool.bmp";
            // Caption, message and tooltip each come from their own resource.
            ResetCaptionMessageTooltip();

            CommandName = "FOG_Extension_Simulation_TimeSeriesViewerTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.TIME_SERIES_VIEWER_TOOL_CAPTION,
                FOG.Extension.Properties.Resources.TIME_SERIES_VIEWER_TOOL_MESSAGE,
                FOG.Extension.Properties.Resources.TIME_SERIES_VIEWER_TOOL_TOOLTIP
            );
        }

        /// <summary>
        /// Reuses the tool caption as the title of the dialog shown when several items match the
        /// rectangle.
        /// </summary>
        protected override string ChooseSingleElementDialogCaption => FOG.Extension.Properties.Resources.TIME_SERIES_VIEWER_TOOL_CAPTION;

        protected override void ShowResultInfo(IFogTimeSeriesDescription selectedDescription, 
                                               string itemId)
        {
            // Simulation is non-null here because the base IsEnabled requires it. itemId may be
            // null if no item was found.
            CurrentProject.Structure.Simulation.ResultManager.ShowTimeSeries(selectedDescription, itemId);
        }
    }
}
