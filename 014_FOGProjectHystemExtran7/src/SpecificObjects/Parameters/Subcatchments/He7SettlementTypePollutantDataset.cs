/*
 * Holds settlement type pollutant entries under the "SubcatchmentPollutants" element, linked to
 * their parent through SettlementTypeName (column "SubcatchmentId"). The base class calls these
 * overrides to test whether an entry belongs to the parent, select entries by parent id, rewrite
 * the link on a parent rename, and reset an entry to a main pollutant through the entry's own
 * Reset.
 */
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    /// <inheritdoc cref="IHe7PollutantBasedDependentDataset{T}" />
    internal sealed class He7SettlementTypePollutantDataset : He7PollutantBasedDependentDataset<IHe7SettlementTypePollutant>
    {
        /// <inheritdoc />
        public He7SettlementTypePollutantDataset(IFogStructure structure) : base(structure)
        {
        }

        /// <inheritdoc />
        protected override IHe7SettlementTypePollutant CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7SettlementTypePollutant(newItemFogRow);
        }

        #region Dataset Overrides

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        protected override string ElementName => "SubcatchmentPollutants";

        #endregion Dataset Overrides
        #region Dependent Dataset Overrides

        /// <inheritdoc />
        protected override bool IsItemBelongToParent(IHe7SettlementTypePollutant pollutant)
        {
            // Membership is an exact string comparison with EditableParentId.
            return pollutant.SettlementTypeName == EditableParentId;
        }

        /// <inheritdoc />
        protected override void RenameParentId(IHe7SettlementTypePollutant pollutant, string newId)
        {
            // Only the link column changes; the entry's own Name stays as it is.
            pollutant.SettlementTypeName = newId;
        }

        /// <inheritdoc />
        protected override IEnumerable<IHe7SettlementTypePollutant> SelectItemsCorrespondingToParentId(string parentId)
        {
            // Besides matching the id, an entry with a null or empty link is never selected; for
            // example, a parentId of "" returns no entries.
            return SelectFromAllItems(pollutant => pollutant.SettlementTypeName == parentId && !string.IsNullOrEmpty(pollutant.SettlementTypeName));
        }

        /// <inheritdoc />
        protected override string SecondaryIdInternalFieldName => "SubcatchmentId";

        #endregion Dependent Dataset Overrides
        #region Custom Pollutant Based Dependent Dataset Overrides

        /// <inheritdoc />
        protected override void ResetCustomPollutantToMain(IHe7SettlementTypePollutant customPollutant, IHe7Pollutant pollutant)
        {
            ((IHe7CustomPollutantParameters)customPollutant).Reset(pollutant);
        }

        #endregion Custom Pollutant Based Dependent Dataset Overrides
    }
}
