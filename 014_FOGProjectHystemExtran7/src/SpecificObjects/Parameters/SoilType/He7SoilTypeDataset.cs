/*
 * Turns each stored soil-type row into an He7SoilType object and names the element "SoilTypes".
 * Saving adds no steps of its own.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType
{
    internal sealed class He7SoilTypeDataset : He7IndependentSpecificObjectDataset<IHe7SoilType>
    {
        #region Constructors

        public He7SoilTypeDataset(IFogStructure structure)
            : base(structure)
        { }

        #endregion Constructors

        #region FogDataset<T> implementation

        protected override IHe7SoilType CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7SoilType(newItemFogRow);
        }

        /// <summary>
        /// Both save hooks are empty, so saving soil types adds nothing before or after the base
        /// save.
        /// </summary>
        protected override void OnSaving()
        { }

        protected override void OnSaved()
        { }

        #endregion FogDataset<T> implementation

        #region IFogUniqueIdRowProviderDataset implementation

        /// <summary>
        /// The same string that He7SoilTypeParameterSet sets as its own ElementName.
        /// </summary>
        protected override string ElementName => "SoilTypes";

        #endregion IFogUniqueIdRowProviderDataset implementation
    }
}
