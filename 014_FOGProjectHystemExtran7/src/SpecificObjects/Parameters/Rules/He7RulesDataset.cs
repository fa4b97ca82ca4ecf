/*
 * Provides the rules dataset: each new row is wrapped as an He7Rule, the dataset is bound to the
 * element name "Rules", and its saving and saved hooks do nothing.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules
{
    internal sealed class He7RulesDataset : He7IndependentSpecificObjectDataset<IHe7Rule>
    {
        public He7RulesDataset(IFogStructure structure)
            : base(structure)
        {
        }

        protected override IHe7Rule CreateNewItem(IFogRow newItemFogRow) => new He7Rule(newItemFogRow);

        /// <summary>
        /// Same string as the ElementName set in He7RulesParameterSet.
        /// </summary>
        protected override string ElementName => "Rules";

        protected override void OnSaving()
        {
        }

        protected override void OnSaved()
        {
        }
    }
}
