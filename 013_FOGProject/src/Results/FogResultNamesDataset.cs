using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.Results
{
	/// <summary>
	/// This class represents generic implementation for result names dataset
	/// </summary>
	/// <typeparam name="T">specifies result name row provider</typeparam>
	public abstract class FogResultNamesDataset<T> : FogSimpleRowProviderDataset<T>
		where T : class, IFogResultName
	{
		protected FogResultNamesDataset(IFogStructure structure)
			: base(structure)
		{
			// Gives this dataset's edit operations the same name as current-result updates.
			OperationName = Resources.UPDATE_CURRENT_RESULTS;
			InitializeItemsForWholeClass();
		}
	}
}
