/*
 * Holds the Hystem parameter sets stored under the HystemParameterSets element. The base dataset
 * calls CreateNewItem to wrap each new row in He7Hystem, which also applies that class's default
 * inflow percentage of 50. Both save hooks are deliberately empty.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
    internal sealed class He7HystemDataset : FogParentSpecificObjectDataset<IHe7Hystem>
    {
        #region Constructors

        public He7HystemDataset(IFogStructure structure) : base(structure)
        {
        }

        #endregion

        #region Methods

        protected override IHe7Hystem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Hystem(newItemFogRow);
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
        /// This element name ties the dataset to its stored table.
        /// </summary>
        protected override string ElementName
        {
            get { return "HystemParameterSets"; }
        }

        #endregion
    }
}
