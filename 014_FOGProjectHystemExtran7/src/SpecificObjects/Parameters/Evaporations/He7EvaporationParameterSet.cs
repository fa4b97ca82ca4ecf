/*
 * Parameter set that owns a single evaporation dataset and supplies its display name, category and
 * editing control. When a flow pattern is renamed elsewhere, it updates every evaporation that
 * refers to the old name.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations
{
    internal sealed class He7EvaporationParameterSet 
        : FogSingleDatasetParameterSet<IHe7Evaporation>, IHe7EvaporationParameterSet
    {
        public He7EvaporationParameterSet()
        {
            ElementName = "Evaporation";
            DisplayName = Resources.PARAMETERS_EVAPORATION;
            Category = Resources.PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            // The base components are created first; the dataset is then built from Structure.
            base.CreateEssentialComponents();
            Dataset = new He7EvaporationDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7EvaporationsControl();
        }

        /// <summary>
        /// Explicit interface implementation that hands out the same Dataset instance.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Evaporation> IHe7EvaporationParameterSet.Dataset
        {
            get { return Dataset; }
        }

        /// <summary>
        /// Only renames with element name "FlowPatterns" are handled, and all other element names
        /// are ignored. An evaporation whose TimePattern is "P1" becomes "P2" when "P1" is renamed
        /// to "P2"; those pointing at other patterns stay unchanged.
        /// </summary>
        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            if (elementName == "FlowPatterns")
            {
                foreach (IHe7Evaporation evaporation in Dataset.Items)
                {
                    if (evaporation.TimePattern == oldName)
                        evaporation.TimePattern = newName;
                }
            }
        }
    }
}
