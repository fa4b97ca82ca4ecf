/*
 * Defines the runoff parameter set as a main dataset of runoff parameter records plus a dependent
 * dataset of per-pollutant values, both built from the same Structure. CreateEssentialComponents
 * creates both after the base call and registers the pollutant dataset through
 * AddDependentDataset. When another set renames one of its items, OnOtherParameterRenamed carries
 * the new name into this set's references. CreateControl supplies the editing control.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffParameterSet : FogParentDatasetParameterSet<IHe7RunoffParameters>, IHe7RunoffParameterSet
    {
        public He7RunoffParameterSet()
        {
            ElementName = "RunoffParameters";
            DisplayName = Resources.PARAMETERS_RUNOFF_PARAMETERS;
            Category = Resources.PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            Dataset = new He7RunoffParametersDataset(Structure);
            PollutantDataset = new He7RunoffPollutantParametersDataset(Structure);

            AddDependentDataset(PollutantDataset);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7RunoffParametersControl();
        }

        /// <summary>
        /// The same Dataset is exposed through the interface's typed unique-ID view.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7RunoffParameters> IHe7RunoffParameterSet.Dataset => Dataset;

        public IFogDependentSpecificObjectDataset<IHe7RunoffPollutantParameters> PollutantDataset { get; private set; }

        /// <summary>
        /// elementName says which set renamed an item; any value other than SoilTypes or Pollutants
        /// changes nothing. Only fields equal to oldName are rewritten: soil type renames update
        /// SoilType on runoff records, and pollutant renames update PollutantName on pollutant
        /// rows.
        /// </summary>
        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            if(elementName == "SoilTypes")
            {
                foreach(IHe7RunoffParameters param in Dataset.Items)
                {
                    if(param.SoilType == oldName)
                    {
                        param.SoilType = newName;
                    }
                }
            }
            if(elementName == "Pollutants")
            {
                foreach(IHe7RunoffPollutantParameters item in PollutantDataset.Items)
                {
                    if(((IHe7CustomPollutantParameters)item).PollutantName == oldName)
                    {
                        ((IHe7CustomPollutantParameters)item).PollutantName = newName;
                    }
                }
            }
        }
    }
}
