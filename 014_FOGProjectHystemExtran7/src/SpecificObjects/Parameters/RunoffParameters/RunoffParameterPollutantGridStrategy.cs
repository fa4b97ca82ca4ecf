/*
 * Supplies the pollutant grid shown for one runoff parameter record. UpdateValues detaches the
 * grid, reconciles the dependent dataset's editable items, loads those of CurrentItem and aligns
 * them with the pollutant set, then binds the grid again. The dataset is reached through
 * ParameterSet, which must be a runoff parameter set whose parent holds a Pollutants set.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class RunoffParameterPollutantGridStrategy
        : SimpleRowProvidersGridStrategy<IHe7RunoffPollutantParameters>
    {
        public IFogParameterSet ParameterSet { get; set; }

        private He7RunoffPollutantParametersDataset RunoffPollutantDataset =>
            ((IHe7RunoffParameterSet) ParameterSet).PollutantDataset as He7RunoffPollutantParametersDataset;

        public IHe7RunoffParameters CurrentItem { get; set; }

        public override void UpdateValues()
        {
            // Detaching first keeps the grid off the editable collection while rows are removed
            // and added below.
            DataGrid.DataSource = null;
            RunoffPollutantDataset.ReconcileEditableItems();
            // With no current record, the items are only reconciled, and the grid is bound to
            // whatever remains editable.
            if(CurrentItem != null)
            {
                RunoffPollutantDataset.InitializeEditableItemsForParent(CurrentItem.Name);
                AdjustPollutantParameters();
            }
            AssignNewDataSource();
        }

        /// <summary>
        /// Removes rows whose pollutant is missing or marked deleted, then adds a standard row for
        /// each live pollutant that has none. Example: pollutants A and B with rows for A and C end
        /// up with row A kept, C removed and a new row for B.
        /// </summary>
        private void AdjustPollutantParameters()
        {
            ILookup<string, IHe7RunoffPollutantParameters> pollutantsByPollutantName = RunoffPollutantDataset
                .EditableItems.ToLookup(pollutant => ((IHe7CustomPollutantParameters)pollutant).PollutantName);
            IHe7PollutantParameterSet pollutantSet = (IHe7PollutantParameterSet)ParameterSet.Parent["Pollutants"];
            foreach(IGrouping<string, IHe7RunoffPollutantParameters> current in pollutantsByPollutantName)
            {
                IHe7Pollutant pollutant = pollutantSet.Dataset.Items.GetById(current.Key);
                if(pollutant == null || pollutant.Row.RowStatus == FogRowStatuses.Deleted)
                {
                    RunoffPollutantDataset.EditableItems.Remove(current.ToArray());
                }
            }
            foreach(IHe7Pollutant pollutant in pollutantSet.Dataset.Items.WithoutDeletedItems())
            {
                if(!pollutantsByPollutantName.Contains(pollutant.Name))
                {
                    IHe7RunoffPollutantParameters newItem = RunoffPollutantDataset.CreateStandardParameters(pollutant);
                    RunoffPollutantDataset.AddToCurrentlyEditable(newItem);
                }
            }
        }

        /// <summary>
        /// The copy wraps the same row object, so edits made through it change the original row.
        /// </summary>
        protected override IHe7RunoffPollutantParameters CreateCopy(IHe7RunoffPollutantParameters item)
        {
            return new He7RunoffPollutantParameters(item.Row);
        }

        protected override IFogRowProviderCollection<IHe7RunoffPollutantParameters> EditableItems => RunoffPollutantDataset.EditableItems;

        protected override IHe7RunoffPollutantParameters CreateNewItem()
        {
            return RunoffPollutantDataset.CreateNewItem();
        }
    }
}
