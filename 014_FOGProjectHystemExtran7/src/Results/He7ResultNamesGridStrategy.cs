/*
 * Grid strategy for editing the HE7 result names that ResultNamesDataset holds, taking its new
 * items from the dataset's factory.
 */
using FOG.Interfaces;
using FOG.Project.GUI;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The HE7 result namesGridStrategy.
    /// </summary>
    class He7ResultNamesGridStrategy : SimpleRowProvidersGridStrategy<IHe7ResultName>
    {
        /// <summary>
        /// Must be set before the grid reads EditableItems or creates items, since both go through
        /// it.
        /// </summary>
        public IFogSimpleRowProviderDataset<IHe7ResultName> ResultNamesDataset { get; set; }

        public override void UpdateValues()
        {
            DataGrid.DataSource = null; // this is a way to refresh the grid
            AssignNewDataSource();
        }

        protected override IHe7ResultName CreateCopy(IHe7ResultName item)
        {
            // The copy is a new wrapper over the same row object, and the cast expects every item
            // to also be an IFogRowProvider.
            return new He7ResultName(((IFogRowProvider)item).Row);
        }

        protected override IFogRowProviderCollection<IHe7ResultName> EditableItems
        {
            get { return ResultNamesDataset.Items; }
        }

        protected override IHe7ResultName CreateNewItem()
        {
            // The cast expects the assigned dataset to also implement IObjectConstructorFactory.
            return ((IObjectConstructorFactory<IHe7ResultName>)ResultNamesDataset).CreateNewItem();
        }
    }
}
