/*
 * Single-dataset parameter set for the model generator parameters. The constructor sets the
 * element name and takes the category and display name from resources. CreateEssentialComponents
 * builds the dataset from Structure after the base setup, and CreateControl builds a control over
 * the same Structure.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

#pragma warning disable CS1591

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ModelGeneration
{
    internal sealed class He7ModelGeneratorParameterSet : FogSingleDatasetParameterSet<IHe7ModelGeneratorParameters>, IHe7ModelGeneratorParameterSet
    {
        public He7ModelGeneratorParameterSet()
        {
            ElementName = "ModelGeneratorParameters";
            Category = Resources.PARAMETERS_CATEGORY_MODELGENERATION;
            DisplayName = Resources.PARAMETERS_MODEL_GENERATOR;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();

            this.Dataset = new He7ModelGeneratorDataset(this.Structure);
        }
        public override IFogParameterControl CreateControl()
        {
            return new He7ModelGeneratorControl(this.Structure);
        }
        /// <summary>
        /// This member returns the inherited Dataset through the interface's typed member.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7ModelGeneratorParameters> IHe7ModelGeneratorParameterSet.Dataset => this.Dataset;
    }
}
