using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData.Throttle;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// FOG dataset for throttle flow data
    /// </summary>
    /// <seealso cref="He7TabularDataDataset"/>
    internal class He7ThrottleFlowDataset : He7TabularDataDataset
    {
        /// <summary>
        /// Creates dataset for throttle flow, including data type and table lyout for specific item type.
        /// </summary>
        public He7ThrottleFlowDataset(IFogStructure structure, He7TabularDataWorkspace workspace)
            : base(structure, workspace)
        {
            // The item type ties this dataset to throttle curves and carries the grid layout the
            // editor uses for each item.
            DatasetType = new He7TabularDataItemType(TabularDataTypes.ThrottleCurve)
            {
                TableLayout = new He7ThrottleFlowFormat(structure)
            };

            // Runs after DatasetType is set, so the items created for this subtype see the
            // throttle layout.
            IntializeItemsForSubtype();
        }

        protected override IFogDatabaseTableBasedSpecialItem CreateNewItem(IFogRow newItemFogRow)
        {
            // Every row of this dataset becomes a throttle flow item, whatever its content.
            return new He7ThrottleFlowItem(newItemFogRow);
        }
    }
}
