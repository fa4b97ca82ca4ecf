using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets
{
    /// <summary>
    /// Dataset for streets
    /// </summary>
    internal sealed class He7StreetsDataset : He7IndependentSpecificObjectDataset<IHe7Street>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="He7StreetsDataset"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7StreetsDataset(IFogStructure structure) : base(structure)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Creates a new item.
        /// </summary>
        /// <param name="newItemFogRow">The RowData to wrap.</param>
        /// <returns>the newly created item.</returns>
        protected override IHe7Street CreateNewItem(IFogRow newItemFogRow) => new He7Street(newItemFogRow);

        /// <summary>
        /// Called when saving.
        /// </summary>
        protected override void OnSaving()
        { }
        /// <summary>
        /// Called when saved.
        /// </summary>
        protected override void OnSaved()
        { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <value>The name of the element.</value>
        protected override string ElementName => "Streets";

        #endregion
    }
}
