/*
 * Holds the per-pollutant runoff rows and ties each one to a parent runoff record through the
 * RunoffParamId column. Its overrides tell the pollutant-based base class how to test a row's
 * parent, select the rows for a parent, move rows to a renamed parent, wrap new rows, and reset a
 * row to a pollutant's defaults.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantParametersDataset
        : He7PollutantBasedDependentDataset<IHe7RunoffPollutantParameters>
    {
        public He7RunoffPollutantParametersDataset(IFogStructure structure) : base(structure)
        {}

        protected override string SecondaryIdInternalFieldName => "RunoffParamId";

        protected override void OnSaving()
        { }

        protected override void OnSaved()
        { }

        protected override bool IsItemBelongToParent(IHe7RunoffPollutantParameters item)
        {
            // Compares against EditableParentId, the parent currently being edited, so rows of
            // other records count as foreign.
            return item.RunoffParametersName == EditableParentId;
        }

        protected override IEnumerable<IHe7RunoffPollutantParameters> SelectItemsCorrespondingToParentId(string parentId)
        {
            // The null-or-empty check keeps rows without a parent out: with parentId "" or null,
            // no row is selected even if its RunoffParamId is also empty.
            return SelectFromAllItems(pollutant =>
                pollutant.RunoffParametersName == parentId
                && !string.IsNullOrEmpty(pollutant.RunoffParametersName));
        }

        protected override void RenameParentId(IHe7RunoffPollutantParameters item, string newId)
        {
            item.RunoffParametersName = newId;
        }

        protected override IHe7RunoffPollutantParameters CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7RunoffPollutantParameters(newItemFogRow);
        }

        protected override string ElementName => "RunoffPollutants";

        /// <summary>
        /// Delegates to Reset, which re-targets the row at the pollutant and zeroes all of its
        /// values.
        /// </summary>
        protected override void ResetCustomPollutantToMain(IHe7RunoffPollutantParameters customPollutant, IHe7Pollutant pollutant)
        {
            ((IHe7CustomPollutantParameters)customPollutant).Reset(pollutant);
        }
    }
}
