/*
 * Declares a disposable chart strategy. It initializes settings, updates the chart to its extent
 * and refreshes content from a time series item and a table layout.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TimeSeriesChartStrategy : IDisposable
    {
        void UpdateChartWithExtent();
        void InitializeSettings();
        void UpdateChartContent(IFogTableBasedSpecialItem timeSerieItem, IFogSpecialObjectTableLayout format);
    }
}
