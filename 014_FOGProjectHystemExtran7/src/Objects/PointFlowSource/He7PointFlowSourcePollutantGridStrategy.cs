/*
 * Grid strategy that shows and edits the pollutant parameters of one point source. UpdateValues
 * detaches the grid, reconciles the dataset's editable items, loads the items of the point source
 * named by PointSourceId and aligns them with the pollutants currently defined in the project. It
 * then reattaches the data source. The grid is left untouched while PointSourcePollutantDataset is
 * not set.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    internal sealed class He7PointFlowSourcePollutantGridStrategy : SimpleRowProvidersGridStrategy<IHe7PointSourcePollutant>
    {
        public IFogStructure Structure { get; set; }

        public He7PointSourcePollutantDataset PointSourcePollutantDataset { get; set; }

        public string PointSourceId { get; set; }

        public override void UpdateValues()
        {
            if (IsNotInitialized) return;
            // The grid is detached while the editable items are rebuilt, and AssignNewDataSource
            // reattaches it at the end.
            DataGrid.DataSource = null;

            PointSourcePollutantDataset.ReconcileEditableItems();
            // Without a point source id, the items are only reconciled, the grid is not made
            // writable, and the data source is still reassigned.
            if (PointSourceId != null)
            {
                PointSourcePollutantDataset.InitializeEditableItemsForParent(PointSourceId);
                AdjustPollutantParameters();
                DataGrid.ReadOnly = false;
            }

            AssignNewDataSource();
        }

        private bool IsNotInitialized
        {
            get { return PointSourcePollutantDataset == null; }
        }

        /// <summary>
        /// Aligns the parameters with the pollutant table, which is freshly loaded on each call.
        /// Parameters of pollutants that are missing or deleted are removed, and standard
        /// parameters are created for pollutants that have none. Example: with parameters for A and
        /// B, and with B and C defined and A deleted, B is left as it is, A's parameters are
        /// dropped and standard ones are added for C.
        /// </summary>
        private void AdjustPollutantParameters()
        {
            // ToLookup builds a separate grouping, so removing items from EditableItems below does
            // not disturb the enumeration over it.
            var existingParamatersSelector = PointSourcePollutantDataset.EditableItems.ToLookup(pollutant => pollutant.PollutantName);
            var he7PollutantDataset = new He7PollutantDataset(Structure);
            he7PollutantDataset.LoadData();

            foreach (var existingPollutantParameters in existingParamatersSelector)
            {
                var pollutantName = existingPollutantParameters.Key;
                var pollutant = he7PollutantDataset.Items.GetById(pollutantName);
                if (pollutant == null || pollutant.Row.RowStatus == FogRowStatuses.Deleted)
                {
                    foreach (var parameter in existingPollutantParameters)
                    {
                        PointSourcePollutantDataset.EditableItems.Remove(parameter);
                    }
                }
            }

            var pollutantsToAdd = he7PollutantDataset.Items.WithoutDeletedItems().Where(p => !existingParamatersSelector.Contains(p.Name));
            foreach (var pollutantToAdd in pollutantsToAdd)
            {
                var newPollutantParameters = PointSourcePollutantDataset.CreateStandardParameters(pollutantToAdd);
                PointSourcePollutantDataset.AddToCurrentlyEditable(newPollutantParameters);
            }
        }

        protected override IHe7PointSourcePollutant CreateCopy(IHe7PointSourcePollutant item)
        {
            return new He7PointSourcePollutant(item.Row);
        }

        protected override IFogRowProviderCollection<IHe7PointSourcePollutant> EditableItems
        {
            get { return PointSourcePollutantDataset.EditableItems; }
        }

        protected override IHe7PointSourcePollutant CreateNewItem()
        {
            return PointSourcePollutantDataset.CreateNewItem();
        }

        public void RemoveSelected()
        {
            Remove(SelectedIndices);
        }
    }
}
