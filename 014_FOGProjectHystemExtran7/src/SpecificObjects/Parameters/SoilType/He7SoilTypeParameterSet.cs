/*
 * Describes the soil types as a parameter set with a single dataset. The constructor sets the
 * element name and display texts, CreateEssentialComponents attaches an He7SoilTypeDataset built
 * on the set's Structure, and CreateControl returns a new He7SoilTypeControl for editing.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType
{
    internal sealed class He7SoilTypeParameterSet
        : FogSingleDatasetParameterSet<IHe7SoilType>, IHe7SoilTypeParameterSet, IFogParameterSet
    {
        public He7SoilTypeParameterSet()
        {
            ElementName = "SoilTypes";
            DisplayName = Resources.PARAMETERS_SOIL_TYPES;
            Category = Resources.PARAMETERS_CATEGORY_AREAS;
        }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            // Built after the base setup has run, from the set's Structure.
            Dataset = new He7SoilTypeDataset(Structure);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7SoilTypeControl();
        }

        /// <summary>
        /// Hands interface callers the same Dataset object, typed as a unique-id row provider.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7SoilType> IHe7SoilTypeParameterSet.Dataset => Dataset;
    }
}
