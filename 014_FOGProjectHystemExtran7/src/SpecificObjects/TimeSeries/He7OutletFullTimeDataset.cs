/*
 * Dataset of outlet level series kept as time stamps. The constructor fixes the series type to
 * OutletLevelTimestamp with a He7OutletFullTimeFormat table layout, then calls
 * IntializeItemsForSubtype.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries.OutletFull;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    internal class He7OutletFullTimeDataset : He7TimeSeriesDataset
    {
        public He7OutletFullTimeDataset(IFogStructure structure, IHe7TimeSeriesWorkspace workspace)
            : base(structure, workspace)
        {
            DatasetType = new He7TimeSeriesDataItemType(TimeSeriesTypes.OutletLevelTimestamp)
            {
                TableLayout = new He7OutletFullTimeFormat()
            };
            IntializeItemsForSubtype();
        }

        /// <summary>
        /// Maps a row to its item type by handing the row to the item's row constructor.
        /// </summary>
        protected override IFogDatabaseTableBasedSpecialItem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7OutletFullTimeItem(newItemFogRow);
        }
    }
}
