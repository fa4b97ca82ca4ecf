/*
 * Dataset for the main runoff parameter records, under the element name RunoffParameters. It wraps
 * each new row in He7RunoffParameters and does nothing extra before or after saving.
 */
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffParametersDataset 
        : FogParentSpecificObjectDataset<IHe7RunoffParameters>
    {
        public He7RunoffParametersDataset(IFogStructure structure) : base(structure) { }

        protected override void OnSaving()
        { }

        protected override void OnSaved()
        { }

        protected override IHe7RunoffParameters CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7RunoffParameters(newItemFogRow);
        }

        protected override string ElementName => "RunoffParameters";
    }
}
