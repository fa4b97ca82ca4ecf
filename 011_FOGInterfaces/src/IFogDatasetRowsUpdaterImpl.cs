/*
 * Initializes a dataset rows updater for a given project.
 */
namespace FOG.Interfaces
{
	public interface IFogDatasetRowsUpdaterImpl
	{
		void Initialize(IFogProject project);
	}
}
