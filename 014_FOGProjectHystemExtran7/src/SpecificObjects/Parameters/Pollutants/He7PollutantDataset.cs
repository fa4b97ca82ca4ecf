/*
 * Provides the independent dataset of main pollutants for the "Pollutants" element and creates a
 * He7Pollutant for each row.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants
{
    internal sealed class He7PollutantDataset : He7IndependentSpecificObjectDataset<IHe7Pollutant>
    {
        public He7PollutantDataset(IFogStructure structure) : base(structure) { }

        protected override IHe7Pollutant CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Pollutant(newItemFogRow);
        }

        /// <summary>
        /// Unlike the rain gauge dataset, saving pollutants starts no follow-up work on related
        /// tables.
        /// </summary>
        protected override void OnSaving()
        {
            // nothing to do
        }

        protected override void OnSaved()
        {
            // nothing to do
        }

        protected override string ElementName => "Pollutants";
    }
}
