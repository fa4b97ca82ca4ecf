/*
 * Dataset of outlet level series kept by whole hours. The constructor fixes the series type to
 * OutletLevelHours with a He7OutletTideTimeFormat table layout, then calls
 * IntializeItemsForSubtype.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.OutletTide;


namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7OutletTideTimeDataset : He7TimeSeriesDataset
    {
        public He7OutletTideTimeDataset(IFogStructure structure, IHe7TimeSeriesWorkspace workspace)
            : base(structure, workspace)
        {
            DatasetType = new He7TimeSeriesDataItemType(TimeSeriesTypes.OutletLevelHours)
            {
                TableLayout = new He7OutletTideTimeFormat()
            };
            IntializeItemsForSubtype();
        }

        /// <summary>
        /// Maps a row to its item type by handing the row to the item's row constructor.
        /// </summary>
        protected override IFogDatabaseTableBasedSpecialItem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7OutletTideTimeItem(newItemFogRow);
        }
    }
}
