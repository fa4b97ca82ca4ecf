/*
 * Pairs the settlement type dataset with a dependent dataset of per-settlement-type pollutant
 * entries. CreateEssentialComponents runs the base setup first, then builds both datasets from the
 * same Structure and registers the pollutant dataset as a dependent. When another parameter set
 * renames an item, OnOtherParameterRenamed rewrites references to it: flow pattern ids in
 * settlement types and pollutant names in pollutant entries. The interface view exposes the same
 * Dataset instance.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    /// <inheritdoc cref="IHe7SubcatchmentParameterSet" />
    internal class He7SettlementTypeParameterSet : FogParentDatasetParameterSet<IHe7SettlementType>, IHe7SubcatchmentParameterSet
    {
        #region Constructors

        /// <inheritdoc />
        public He7SettlementTypeParameterSet()
        {
            // This matches the ElementName returned by He7SettlementTypeDataset.
            ElementName = "Subcatchments"; //REMARK Februar 2016: May not change because of backwards compatibility.
            DisplayName = Resources.PARAMETERS_SUBCATCHMENTS;
            Category = Resources.PARAMETERS_CATEGORY_AREAS;
        }

        #endregion Constructors

        #region Dependent Datasets

        /// <inheritdoc />
        public IFogDependentSpecificObjectDataset<IHe7SettlementTypePollutant> PollutantDataset { get; private set; }

        #endregion Dependent Datasets
        #region Dataset Overrides

        /// <inheritdoc />
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();

            Dataset = new He7SettlementTypeDataset(Structure);

            // The pollutant dataset is kept in its own property and also registered through
            // AddDependentDataset.
            PollutantDataset = new He7SettlementTypePollutantDataset(Structure);
            AddDependentDataset(PollutantDataset);
        }

        /// <inheritdoc />
        public override IFogParameterControl CreateControl()
        {
            return new He7SubcatchmentControl();
        }

        #endregion Dataset Overrides
        #region Other Parameter Changed Handling

        /// <inheritdoc />
        public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
        {
            // Element names are compared as exact literal strings, and any other element is
            // ignored. For example, renaming flow pattern "DW1" to "DW2" changes every settlement
            // type whose DryWeatherFlowPatternId is "DW1".
            if (elementName == "FlowPatterns")
            {
                foreach (var floodArea in Dataset.Items)
                    if (floodArea.DryWeatherFlowPatternId == oldName)
                        floodArea.DryWeatherFlowPatternId = newName;
            }

            if (elementName == "Pollutants")
            {
                // PollutantName is reached through a direct cast, so an item that does not
                // implement IHe7CustomPollutantParameters would throw InvalidCastException.
                foreach (var customPollutant in PollutantDataset.Items)
                    if (((IHe7CustomPollutantParameters)customPollutant).PollutantName == oldName)
                        ((IHe7CustomPollutantParameters)customPollutant).PollutantName = newName;
            }
        }

        #endregion Other Parameter Changed Handling
        #region IHE7SubcatchmentParameterSet Members

        /// <summary>
        /// The explicit interface member returns the same Dataset, typed as
        /// IFogUniqueIdRowProviderDataset.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7SettlementType> IHe7SubcatchmentParameterSet.Dataset => Dataset;

        #endregion IHE7SubcatchmentParameterSet Members
    }
}
