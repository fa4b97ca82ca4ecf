/*
 * Dataset for the ModelGeneratorParameters element that turns each new row into a
 * He7ModelGeneratorParameters object.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

#pragma warning disable CS1591

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ModelGeneration
{
    internal sealed class He7ModelGeneratorDataset : He7IndependentSpecificObjectDataset<IHe7ModelGeneratorParameters>
    {
        public He7ModelGeneratorDataset(IFogStructure structure)
            : base(structure) { }

        protected override IHe7ModelGeneratorParameters CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7ModelGeneratorParameters(newItemFogRow);
        }

        /// <summary>
        /// These overrides are empty, so no work is done before or after this dataset is saved.
        /// </summary>
        protected override void OnSaving()
        { }

        protected override void OnSaved()
        {  }

        protected override string ElementName => "ModelGeneratorParameters";
    }
}
