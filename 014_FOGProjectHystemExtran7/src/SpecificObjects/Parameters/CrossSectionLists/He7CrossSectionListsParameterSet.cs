/*
 * Parameter set for cross-section lists, listed under the "other" category. It creates a dataset
 * over the CrossSectionLists element and provides a dedicated editing control.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    internal sealed class He7CrossSectionListsParameterSet :
        FogSingleDatasetParameterSet<IHe7CrossSectionList>,
        IHe7CrossSectionListsParameterSet
    {
        public He7CrossSectionListsParameterSet()
        {
            ElementName = "CrossSectionLists";
            DisplayName = Resources.PARAMETERS_CROSS_SECTION_LISTS;
            Category = Resources.PARAMETERS_CATEGORY_OTHER;
        }

        protected override void CreateEssentialComponents()
        {
            // The base components are created first; the dataset is then built from the structure.
            base.CreateEssentialComponents();
            Dataset = new He7CrossSectionListsDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7CrossSectionListsControl();
        }

        #region IHe7CrossSectionListsParameterSet Members

        /// <summary>
        /// The interface's Dataset exposes the same dataset that was created in
        /// CreateEssentialComponents.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7CrossSectionList> IHe7CrossSectionListsParameterSet.Dataset
        {
            get { return Dataset; }
        }

        #endregion
    }
}
