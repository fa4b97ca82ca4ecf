/*
 * Registers pollutants as a parameter set in the "other" category. It creates its dataset after
 * the base components exist and supplies the control used to edit them.
 */
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants
{
    internal sealed class He7PollutantParameterSet : FogSingleDatasetParameterSet<IHe7Pollutant>, IHe7PollutantParameterSet
    {
        public He7PollutantParameterSet()
        {
            ElementName = "Pollutants";
            DisplayName = Resources.PARAMETERS_POLLUTANTS;
            Category = Resources.PARAMETERS_CATEGORY_OTHER;
        }

        protected override void CreateEssentialComponents()
        {
            // The base call runs first, before the dataset is built, because the dataset
            // constructor reads base.Structure.
            base.CreateEssentialComponents();

            base.Dataset = new He7PollutantDataset(base.Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7PollutantsControl();
        }

        /// <summary>
        /// This explicit interface implementation exposes the same inherited Dataset through the
        /// typed property of IHe7PollutantParameterSet.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Pollutant> IHe7PollutantParameterSet.Dataset => Dataset;
    }
}
