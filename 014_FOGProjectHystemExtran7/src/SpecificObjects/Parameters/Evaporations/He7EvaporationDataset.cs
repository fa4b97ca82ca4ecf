/*
 * Dataset that turns each new row of the given structure into an evaporation item by wrapping it
 * in He7Evaporation. Its saving and saved hooks take no action.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations
{
    internal sealed class He7EvaporationDataset : He7IndependentSpecificObjectDataset<IHe7Evaporation>
    {
        public He7EvaporationDataset(IFogStructure structure)
            : base(structure)
        {
        }

        protected override IHe7Evaporation CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Evaporation(newItemFogRow);
        }

        protected override void OnSaving()
        {
        }

        protected override void OnSaved()
        {
        }

        /// <summary>
        /// Uses the same element name as the evaporation parameter set.
        /// </summary>
        protected override string ElementName
        {
            get { return "Evaporation"; }
        }
    }
}
