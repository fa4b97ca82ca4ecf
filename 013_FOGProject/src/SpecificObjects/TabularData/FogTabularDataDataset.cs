using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.SpecificObjects.TabularData {
    /// <summary>
    /// A tabular data dataset whose rows are table-based items; table edits are written into the
    /// items before the base class saves.
    /// </summary>
    public abstract class FogTabularDataDataset : FogUniqueIdRowProviderDataset<IFogDatabaseTableBasedSpecialItem>, IFogTabularDataDataset {
        protected FogTabularDataDataset(IFogStructure structure)
            : base(structure) {
            OperationName = Resources.UNDO_REDO_TABULAR_DATA_UPDATING;
        }

        /// <summary>
        /// The cast assumes every item is a FogTableBasedSpecialItem; any other implementation
        /// throws InvalidCastException.
        /// </summary>
        protected override void OnSaving() {
            foreach (IFogDatabaseTableBasedSpecialItem t in Items) {
                ((FogTableBasedSpecialItem)t).ApplyTableChanges();
            }
        }

        protected override void OnSaved() { }

        public IFogTabularDataDatasetType DatasetType { get; protected set; }
    }
}
