/*
 * Holds Zebev items in a single dataset stored under the element "ZebevParameterSets".
 * CreateEssentialComponents runs the base setup before building He7ZebevDataset from Structure.
 * OnOtherParameterRenamed keeps Kostra dataset ids and cross-section list ids in sync when those
 * items are renamed elsewhere.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RowDataset;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
    internal sealed class He7ZebevParameterSet : FogSingleDatasetParameterSet<IHe7Zebev>, IHe7ZebevParameterSet
    {
        public He7ZebevParameterSet()
        {
            // REMARK JULY 2016: kept old element name for backwards compatibility
            ElementName = "ZebevParameterSets";
            DisplayName = Resources.PARAMETERS_ZEBEV;
            Category = Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            Dataset = new He7ZebevDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7ZebevParametersControl();
        }

        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            // A Kostra rename updates KostraDatasetId on each matching item, for example every
            // item whose id was "K1" when "K1" is renamed.
            if (elementName == "Kostra")
                foreach (var he7Zebev in Dataset.Items)
                    if (he7Zebev.KostraDatasetId == oldName)
                        he7Zebev.KostraDatasetId = newName;

            // A cross-section list rename updates the id held inside each item's Design. Other
            // element names change nothing.
            if (elementName == "CrossSectionLists")
                foreach (var he7Zebev in Dataset.Items)
                    if (he7Zebev.Design.CrossSectionListId == oldName)
                        he7Zebev.Design.CrossSectionListId = newName;
        }

        /// <summary>
        /// The explicit interface member returns the same Dataset, typed as
        /// IFogUniqueIdRowProviderDataset.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Zebev> IHe7ZebevParameterSet.Dataset => Dataset;
    }
}
