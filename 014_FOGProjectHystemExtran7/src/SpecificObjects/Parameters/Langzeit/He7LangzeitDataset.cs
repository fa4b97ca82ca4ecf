/*
 * Supplies the dataset of He7Langzeit parameter sets, naming its element "LangzeitParameterSets"
 * and wrapping each row passed to CreateNewItem in a He7Langzeit.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit
{
    internal sealed class He7LangzeitDataset : FogParentSpecificObjectDataset<IHe7Langzeit>
    {
        #region Constructors

        public He7LangzeitDataset(IFogStructure structure) : base(structure)
        {

        }

        #endregion

        #region Members

        protected override string ElementName
        {
            get
            {
                return "LangzeitParameterSets";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both save hooks are empty, so this type adds no work before or after a save.
        /// </summary>
        protected override void OnSaving()
        {

        }

        protected override void OnSaved()
        {

        }

        /// <summary>
        /// Every item is created through the IFogRow constructor, so each one is a He7Langzeit.
        /// </summary>
        protected override IHe7Langzeit CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Langzeit(newItemFogRow);
        }
        #endregion
    }
}
