/*
 * Row dataset of table-based time series items. Before saving, it pushes each item's pending table
 * edits into the item, and it records its operation name for undo and redo.
 */
using FOG.Common.Properties;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.SpecificObjects.TimeSeries {
    public abstract class FogTimeSeriesDataset : FogUniqueIdRowProviderDataset<IFogDatabaseTableBasedSpecialItem>, IFogTimeSeriesDataset {
        protected FogTimeSeriesDataset(IFogStructure structure)
            : base(structure) {
            OperationName = Resources.UNDO_REDO_TABULAR_DATA_UPDATING;
        }

        protected override void OnSaving() {
            // Each item is cast to FogTableBasedSpecialItem, so an item of any other
            // implementation throws InvalidCastException during save.
            foreach (IFogDatabaseTableBasedSpecialItem t in Items) {
                ((FogTableBasedSpecialItem)t).ApplyTableChanges();
            }
        }

        protected override void OnSaved() { }

        public IFogTimeDataDatasetType DatasetType { get; protected set; }
    }
}
