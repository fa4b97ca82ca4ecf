/*
 * Sets up the group parameters under the "Groups" element, with a display name and category taken
 * from resources. CreateEssentialComponents runs the base setup first, then builds the group
 * dataset and the group item dataset from Structure. It registers the item dataset as a dependent
 * of the group dataset. The interface exposes the group dataset through an explicit Dataset
 * property.
 */
#region

using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
    internal sealed class He7GroupParameterSet : FogParentDatasetParameterSet <IHe7Group>, IHe7GroupParameterSet
    {
        #region Constructor
        public He7GroupParameterSet()
        {
            ElementName = "Groups";
            DisplayName = Resources.PARAMETERS_EXTRAN;
            Category = Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
        }
        #endregion

        #region Overrides of FogParentDatasetParameterSet
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            Dataset = new He7GroupDataset(Structure);
            GroupItemDataset = new GroupItems.He7GroupItemDataset(Structure);
            // Registering the item dataset ties group items to their parent group dataset.
            AddDependentDataset(GroupItemDataset);
        }
        #endregion

        #region Implementation of IHe7GroupParameterSet
        public IFogDependentSpecificObjectDataset<IHe7GroupItem> GroupItemDataset { get; private set; }
        #endregion

        #region Overrides of FogParameterSet

        public override IFogParameterControl CreateControl()
        {
            return new He7GroupParametersControl();
        }
        #endregion

        #region Implementation of IHe7GroupParameterSet
        /// <summary>
        /// The explicit implementation returns the inherited Dataset, typed as the unique-ID row
        /// provider the interface requires.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Group> IHe7GroupParameterSet.Dataset
        {
            get { return Dataset; }
        }
        #endregion
    }
}
