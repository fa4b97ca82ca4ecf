/*
 * Describes the risk-class parameter set: it names the Risikoklasse element, takes its display
 * name and category from resources, and backs itself with a HeRiskClassDataset built on the set's
 * Structure.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RiskClass
{
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.SpecificObjects.Parameters;

    internal class HeRiskClassParameterSet : FogSingleDatasetParameterSet<IHeRiskClass>, IHeRiskClassParameterSet
    {
        public HeRiskClassParameterSet()
        {
            ElementName = "Risikoklasse";
            DisplayName = Resources.PARAMETER_RISK_CLASS;
            Category = Resources.PARAMETERS_CATEGORY_OTHER;
        }
        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            Dataset = new HeRiskClassDataset(Structure);
        }

        public override FOG.Interfaces.IFogParameterControl CreateControl() => new HeRiskClassControl();
        /// <summary>
        /// Visibility follows the project's input settings, which are cast to IHe7InputSettings;
        /// the set is shown only while ShowExtensions is true, and the cast throws if the settings
        /// are another type.
        /// </summary>
        public override bool IsVisible => ((FogHeInterfaces.IHe7InputSettings)Structure.Project.SettingsManager.InputSettings).ShowExtensions;

        FOG.Interfaces.IFogUniqueIdRowProviderDataset<IHeRiskClass> IHeRiskClassParameterSet.Dataset => Dataset;
    }
}
