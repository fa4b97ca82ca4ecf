/*
 * Dataset of HE7 result names that wraps each new row in a He7ResultName, and whose saving and
 * saved hooks do nothing.
 */
using System.ComponentModel.Composition;
using FOG.Interfaces;
using FOG.Project.Results;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.Results
{
    sealed class He7ResultNamesDataset : FogResultNamesDataset<IHe7ResultName>
    {
        public He7ResultNamesDataset(IFogStructure structure)
            : base(structure)
        {
        }

        protected override IHe7ResultName CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7ResultName(newItemFogRow);
        }

        protected override void OnSaving() {}
        protected override void OnSaved(){}

        protected override string ElementName
        {
            // The element name given for this dataset is ResultsManager, not an HE7-specific name.
            get { return "ResultsManager"; }
        }
    }
}
