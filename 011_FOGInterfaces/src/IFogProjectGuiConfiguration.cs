/*
 * Gives access to the time series viewer control, a general and a layout profile drawers factory,
 * and the profile elements updater.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectGuiConfiguration
    {
        ITimeSerieViewerControl TimeSeriesViewerControl { get; }

        IProfileDrawersFactory ProfileDrawersFactory { get; }

        IProfileDrawersFactory LayoutProfileDrawersFactory { get; }

        ILongitudinalProfileElementsUpdater ProfileElementsUpdater { get; }
    }
}
