/*
 * Manages the Extran parameter rows under the ExtranParameterSets element. It wraps each new row
 * in He7Extran through CreateNewItem and refreshes each item's wave list data before saving.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    using FOG.Interfaces;

    #region Using directives

    using FOG.Project.Objects.RowDataset;

    #endregion

    internal sealed class He7ExtranDataset : FogParentSpecificObjectDataset<IHe7Extran>
    {
        #region Constructors

        public He7ExtranDataset(IFogStructure structure)
            : base(structure)
        { }

        #endregion

        protected override IHe7Extran CreateNewItem(IFogRow newItemFogRow)
        { return new He7Extran(newItemFogRow); }

        #region Private class properties

        /// <summary>
        /// Calls UpdateListData on every item's Wave before anything is saved.
        /// </summary>
        protected override void OnSaving()
        {
            foreach (IHe7Extran p in Items)
            {
                p.Wave.UpdateListData();
            }
        }

        protected override void OnSaved()
        { }

        protected override string ElementName
        {
            get { return "ExtranParameterSets"; }
        }

        #endregion
    }
}
