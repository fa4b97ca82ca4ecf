/*
 * Registers the flow patterns parameter set under the "FlowPatterns" element name, with its
 * display name and category, and supplies its editing control. Once the base has built its
 * components, it creates an He7DryWeatherFlowDataset over the set's structure. The interface
 * exposes that same dataset as a unique-id row provider.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
    internal sealed class He7DryWeatherFlowParameterSet : FogSingleDatasetParameterSet<IHe7DryWeatherFlow>, IHe7DryWeatherFlowParameterSet
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        public He7DryWeatherFlowParameterSet()
        {
            this.ElementName = "FlowPatterns";
            this.DisplayName = Resources.PARAMETERS_FLOW_PATTERNS;
            this.Category = Resources.PARAMETERS_CATEGORY_OTHER;
        }
        #endregion

        #region Overriden methods

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            // The base components are created first; only then is the dataset built from
            // this.Structure.
            this.Dataset = new He7DryWeatherFlowDataset(this.Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7DryWeatherFlowControl();
        }
        #endregion

        #region IHeDryWeatherFlowParameterSet Members

        IFogUniqueIdRowProviderDataset<IHe7DryWeatherFlow> IHe7DryWeatherFlowParameterSet.Dataset
        {
            // This explicit implementation returns the same dataset object, typed as the
            // interface.
            get { return this.Dataset; }
        }

        #endregion
    }
}
