/*
 * Registers the rules as a parameter set, with its display name and category taken from resources.
 * It builds its single He7RulesDataset during CreateEssentialComponents and returns a new
 * He7RulesControl from CreateControl.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules
{
    internal sealed class He7RulesParameterSet : FogSingleDatasetParameterSet<IHe7Rule>, IHe7RuleParameterSet
    {
        public He7RulesParameterSet()
        {
            ElementName = "Rules";
            DisplayName = Properties.Resources.PARAMETERS_CONTROL_RULES;
            Category = Properties.Resources.PARAMETERS_CATEGORY_OTHER;
        }

        protected override void CreateEssentialComponents()
        {
            // The base setup runs first, and only then is the dataset built from Structure.
            base.CreateEssentialComponents();

            Dataset = new He7RulesDataset(Structure);
        }

        public override IFogParameterControl CreateControl() => new He7RulesControl();

        /// <summary>
        /// The explicit interface member returns the same Dataset, typed as a unique-id row
        /// provider.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Rule> IHe7RuleParameterSet.Dataset => Dataset;
    }
}
