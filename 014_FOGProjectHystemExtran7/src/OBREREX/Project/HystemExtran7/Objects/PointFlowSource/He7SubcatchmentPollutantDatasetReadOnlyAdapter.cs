/*
 * Builds point-source pollutant items by copying the pollutant rows of one settlement type, so a
 * point source starts out with that settlement type's pollutant values. The constructor wires a
 * settlement-type pollutant dataset and an item collection over the structure's point-source
 * pollutant element. PointSourcePollutantDataset has no default and must be assigned before
 * InitializeEditableItemsForParent runs with a non-null settlement type, because that method
 * creates every new item through it. Each call empties the collection and refills it for the given
 * parent pair.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    internal class He7SubcatchmentPollutantDatasetReadOnlyAdapter
    {
        public He7SubcatchmentPollutantDatasetReadOnlyAdapter(IFogStructure structure)
        {
            SettlementTypePollutantDataset = new He7SettlementTypePollutantDataset(structure);
            EditableItems = new SimpleRowProviderCollection<IHe7PointSourcePollutant>(structure[He7StructureConstants.PointSourcePollutants.ELEMENT_NAME]);
        }

        public He7SettlementTypePollutantDataset SettlementTypePollutantDataset { get; private set; }

        /// <summary>
        /// Must be set by the caller before items are built; a null value makes the CreateNewItem
        /// call throw.
        /// </summary>
        public He7PointSourcePollutantDataset PointSourcePollutantDataset { get; set; }

        public void InitializeEditableItemsForParent(string settlementTypeId, string pointSourceId)
        {
            // Clearing comes first so a null settlementTypeId leaves an empty collection instead
            // of the previous parent's items.
            EditableItems.Clear();
            if (settlementTypeId == null)
            {
                return;
            }

            SettlementTypePollutantDataset.LoadForSingleParent(settlementTypeId);
            foreach (IHe7SettlementTypePollutant subcatchmentPollutant in SettlementTypePollutantDataset.EditableItems)
            {
                // One new item per settlement-type pollutant, copied field by field; the source's
                // Comment feeds Comments, and every copy gets the same pointSourceId.
                var newPointSourcePollutant = PointSourcePollutantDataset.CreateNewItem();
                newPointSourcePollutant.Name = subcatchmentPollutant.Name;
                newPointSourcePollutant.Concentration = subcatchmentPollutant.Concentration;
                newPointSourcePollutant.Comments = subcatchmentPollutant.Comment;
                newPointSourcePollutant.TimePatternId = subcatchmentPollutant.TimePatternId;
                newPointSourcePollutant.PollutantName = subcatchmentPollutant.PollutantName;
                newPointSourcePollutant.PointSourceId = pointSourceId;
                EditableItems.Add(newPointSourcePollutant);
            }
        }

        public IFogRowProviderCollection<IHe7PointSourcePollutant> EditableItems { get; private set; }

    }
}
