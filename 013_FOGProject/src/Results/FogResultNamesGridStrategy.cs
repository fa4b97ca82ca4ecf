/*
 * Binds a grid to a result names dataset, which must be set before use, for listing and creating
 * rows.
 */
using FOG.Interfaces;
using FOG.Project.GUI;

namespace FOG.Project.Results
{
	public abstract class FogResultNamesGridStrategy<T> : SimpleRowProvidersGridStrategy<T> where T : IFogResultName
	{
		public IFogSimpleRowProviderDataset<T> ResultNamesDataset { get; set; }

		public override void UpdateValues()
		{
			// Clearing the source first makes the grid rebind when the new one is assigned.
			DataGrid.DataSource = null;
			AssignNewDataSource();
		}

		protected override IFogRowProviderCollection<T> EditableItems
		{
			get { return ResultNamesDataset.Items; }
		}

		protected override T CreateNewItem()
		{
			return ResultNamesDataset.CreateNewItem();
		}
	}
}
