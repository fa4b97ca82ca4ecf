/*
 * Extends the time series dataset with its typed dataset kind and a method that updates or inserts
 * a single table-based time series.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TimeSeriesDataset : IFogTimeSeriesDataset
    {
        IHe7TimeSeriesItemType DatasetType { get; }

        void UpdateOrInsertSingleItem(IFogDatabaseTableBasedSpecialItem timeSerie);
    }
}
