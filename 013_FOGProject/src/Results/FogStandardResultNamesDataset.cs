/*
 * Names dataset for plain result names: each new row becomes a FogResultName, saving has no extra
 * steps, and it reports ResultsManager as its element name.
 */
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public sealed class FogStandardResultNamesDataset : FogResultNamesDataset<IFogResultName>
    {
        public FogStandardResultNamesDataset(IFogStructure structure)
            : base(structure)
        {
        }

        protected override IFogResultName CreateNewItem(IFogRow newItemFogRow)
        {
            return new FogResultName(newItemFogRow);
        }

        protected override void OnSaving()
        {}

        protected override void OnSaved()
        {}

        protected override string ElementName
        {
            get { return "ResultsManager"; }
        }
    }
}
