/*
 * Dataset that wraps each new row in He7DefaultRunoffParameters. It uses the same
 * "DefaultRunoffParameters" element name as its parameter set and does no extra work before or
 * after saving.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters
{
    internal sealed class He7DefaultRunoffParametersDataset :
        He7IndependentSpecificObjectDataset<IHe7DefaultRunoffParameters>
    {
        public He7DefaultRunoffParametersDataset(IFogStructure structure) : base(structure)
        { }

        protected override void OnSaving() { }
        protected override void OnSaved() { }

        protected override IHe7DefaultRunoffParameters CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7DefaultRunoffParameters(newItemFogRow);
        }

        protected override string ElementName
        {
            get { return "DefaultRunoffParameters"; }
        }
    }
}
