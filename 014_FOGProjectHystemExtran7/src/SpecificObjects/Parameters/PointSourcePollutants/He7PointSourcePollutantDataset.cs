/*
 * Holds the rows of the "PointSourcePollutants" element. Each row is linked to a point source
 * through its PointSourceID field and to a main pollutant by that pollutant's name. The
 * constructor builds four grid columns whose defaults come from the element's field definitions.
 * The overrides tell the base class how to wrap a row, which point source owns an item, how to
 * rewrite that link when the point source is renamed, and how to reset an item from its pollutant.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    internal sealed class He7PointSourcePollutantDataset : He7PollutantBasedDependentDataset<IHe7PointSourcePollutant>
    {
        public He7PointSourcePollutantDataset(IFogStructure structure) : base(structure)
        {
            // Each default is read with 'as', so a field default of some other type gives null
            // instead of throwing.
            Columns = new ReadOnlyCollection<IFogSpecialObjectTableColumn>(
                new IFogSpecialObjectTableColumn[]
                {
                    new He7PointSourcePollutantNameColumn(
                        Element.Fields["PollutantId"].DefaultValue as string),
                    new He7PointSourcePollutantConcentrationColumn(
                        Element.Fields["Concentration"].DefaultValue as double?),
                    new He7PointSourcePollutantTimePatternColumn(
                        Element.Fields["TimePatternId"].DefaultValue as string),
                    new He7PointSourcePollutantCommentsColumn(
                        Element.Fields["Comment"].DefaultValue as string),
                });
        }

        protected override IHe7PointSourcePollutant CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7PointSourcePollutant(newItemFogRow);
        }

        #region IFogParameterDataset implementation

        protected override string ElementName
        {
            get { return "PointSourcePollutants"; }
        }

        protected override bool IsItemBelongToParent(IHe7PointSourcePollutant pollutant)
        {
            // Ordinal string equality, so a null EditableParentId matches items whose
            // PointSourceId is also null.
            return pollutant.PointSourceId == EditableParentId;
        }

        protected override void RenameParentId(IHe7PointSourcePollutant pollutant, string newId)
        {
            pollutant.PointSourceId = newId;
        }

        protected override IEnumerable<IHe7PointSourcePollutant> SelectItemsCorrespondingToParentId(string parentId)
        {
            // Example: parentId "P1" keeps the items whose PointSourceId is "P1", while a parentId
            // of null or "" keeps none, because such items fail the emptiness check.
            bool HasPointSourceSpecificParentId(IHe7PointSourcePollutant pollutant)
            {
                // Without the second condition, if this method is called 
                // with a null value for the Parent Id it will return the all
                // the objects for whom the Parent Id is null or empty.
                return pollutant.PointSourceId == parentId && !string.IsNullOrEmpty(pollutant.PointSourceId);
            }
            return SelectFromAllItems(HasPointSourceSpecificParentId);
        }

        /// <summary>
        /// Names the row field that links an item to its point source; it is the same field that
        /// PointSourceId reads and writes.
        /// </summary>
        protected override string SecondaryIdInternalFieldName
        {
            get { return "PointSourceID"; }
        }

        #endregion IFogParameterDataset implementation

        protected override void ResetCustomPollutantToMain(IHe7PointSourcePollutant customPollutant,
                                                           IHe7Pollutant pollutant)
        {
            // Reset copies the pollutant's name into PollutantName and sets Concentration to 0; it
            // throws ArgumentNullException for a null pollutant.
            customPollutant.Reset(pollutant);
        }
    }
}
