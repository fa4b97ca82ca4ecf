/*
 * Builds metagroup items for the MetaGroups element by wrapping each new row in a He7MetaGroup;
 * both save hooks are empty, so saving adds no extra steps here.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RowDataset;

#pragma warning disable CS1591

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    internal sealed class He7MetaGroupDataset : FogParentSpecificObjectDataset<IHe7MetaGroup>
    {
        public He7MetaGroupDataset(IFogStructure structure)
            : base(structure) { }

        protected override string ElementName => "MetaGroups";

        protected override void OnSaving()
        { }

        protected override void OnSaved()
        {  }

        protected override IHe7MetaGroup CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7MetaGroup(newItemFogRow);
        }
    }
}
