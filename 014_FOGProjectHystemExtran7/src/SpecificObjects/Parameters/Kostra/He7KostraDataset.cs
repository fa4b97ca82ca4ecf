/*
 * Holds the Kostra parameter rows under the Kostra element. The independent base dataset calls
 * CreateNewItem to wrap each new row in He7Kostra. Both save hooks are empty, so saving relies
 * entirely on the base behaviour.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra
{
    internal sealed class He7KostraDataset : He7IndependentSpecificObjectDataset<IHe7Kostra>
    {
        #region Constructors

        public He7KostraDataset(IFogStructure structure) : base(structure)
        {
        }

        #endregion

        #region Methods

        protected override IHe7Kostra CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Kostra(newItemFogRow);
        }

        protected override void OnSaving()
        {
            //Implementation not needed
        }

        protected override void OnSaved()
        {
            //Implementation not needed
        }

        #endregion

        #region Properties

        /// <summary>
        /// The same name is assigned as ElementName in He7KostraParameterSet's constructor.
        /// </summary>
        protected override string ElementName
        {
            get { return "Kostra"; }
        }

        #endregion
    }
}
