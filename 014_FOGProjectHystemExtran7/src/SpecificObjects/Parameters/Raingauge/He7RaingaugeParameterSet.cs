/*
 * Registers rain gauges as a parameter set in the areas category. It builds a He7RaingaugeDataset
 * once the base components exist and supplies the rain gauge control for editing. The explicit
 * interface property exposes that same dataset through IHe7RaingaugeParameterSet.
 */
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge
{
    internal sealed class He7RaingaugeParameterSet
        : FogSingleDatasetParameterSet<IHe7Raingauge>, IHe7RaingaugeParameterSet
    {
        public He7RaingaugeParameterSet()
        {
            ElementName = "Raingauge";
            DisplayName = Resources.PARAMETERS_RAIN_GAUGES;
            Category = Resources.PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();

            // The base call runs first, and the dataset's own ElementName, "Raingauge", matches
            // the name set in the constructor.
            base.Dataset = new He7RaingaugeDataset(base.Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7RaingaugeControl();
        }

        IFogUniqueIdRowProviderDataset<IHe7Raingauge>
            IHe7RaingaugeParameterSet.Dataset => Dataset;
    }
}
