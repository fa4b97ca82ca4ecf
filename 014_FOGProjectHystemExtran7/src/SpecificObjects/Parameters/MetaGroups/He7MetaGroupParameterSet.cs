/*
 * Parameter set for metagroups: the constructor sets the element name, display name and category.
 * CreateEssentialComponents builds the metagroup dataset and an assignment dataset over the same
 * Structure, and registers the assignment dataset as dependent. CreateControl supplies the editing
 * control.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RowDataset;
using FOG.Project.SpecificObjects.Parameters;

#pragma warning disable CS1591

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    internal class He7MetaGroupParameterSet : FogParentDatasetParameterSet<IHe7MetaGroup>, IHe7MetaGroupParameterSet
    {
        public He7MetaGroupParameterSet()
        {
            ElementName = "MetaGroups";
            DisplayName = "Metagroups";
            Category = "Groups";
        }

        protected override void CreateEssentialComponents()
        {
            // The base setup runs before the two datasets are created from Structure.
            base.CreateEssentialComponents();

            Dataset = new He7MetaGroupDataset(Structure);
            AssignmentDataset = new MetaGroupAssignments.He7MetaGroupAssignmentDataset(Structure);
            AddDependentDataset(AssignmentDataset);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7MetaGroupParameterControl();
        }

        public IFogDependentSpecificObjectDataset<IHe7MetaGroupAssigment> AssignmentDataset { get; private set; }
        /// <summary>
        /// This explicit interface member returns the inherited Dataset under the interface's
        /// dataset type.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7MetaGroup> IHe7MetaGroupParameterSet.Dataset => Dataset;
    }
}
