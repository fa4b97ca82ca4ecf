/*
 * Registers rain series as a parameter set and creates its dataset after the base essential
 * components. It exposes that dataset's table layout and keeps the raingauge references of each
 * serie in step when a raingauge is renamed.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using static FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
    internal sealed class He7RainSerieParameterSet : FogSingleDatasetParameterSet<IHe7RainSerie>, IHe7RainSerieParameterSet
    {
        public He7RainSerieParameterSet()
        {
            ElementName = "Rainseries";
            DisplayName = PARAMETERS_RAIN_SERIES;
            Category = PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();

            Dataset = new He7RainSerieDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7RainSeriesControl();
        }

        public IFogTimeSeriesTableLayout DatasetFormat
        {
            // The cast requires Dataset to be the He7RainSerieDataset created in
            // CreateEssentialComponents.
            get { return ((He7RainSerieDataset)Dataset).DatasetFormat; }
        }

        /// <summary>
        /// Only renames of "Raingauge" elements are handled. If gauge "G1" becomes "G2", every
        /// serie whose RaingaugeId is exactly "G1" is set to "G2", and renames of other element
        /// types are ignored.
        /// </summary>
        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            if (elementName == "Raingauge")
            {
                foreach (IHe7RainSerie rainSerie in Dataset.Items)
                    if (rainSerie.RaingaugeId == oldName)
                        rainSerie.RaingaugeId = newName;
            }
        }

        /// <summary>
        /// The explicit interface member hands out the same Dataset instance.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7RainSerie> IHe7RainSerieParameterSet.Dataset
        {
            get { return Dataset; }
        }
    }
}
