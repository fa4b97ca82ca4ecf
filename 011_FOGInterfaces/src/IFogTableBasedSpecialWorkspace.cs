/*
 * Sets up a workspace from either a project or a structure, then loads and saves its data. One
 * load variant returns a sequence of dataset loading errors.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	public interface IFogTableBasedSpecialWorkspace
	{
        void Initialize(IFogProject project);
        void Initialize(IFogStructure structure);
		void LoadData();
        IEnumerable<IFogRowProvidingDatasetLoadingError> LoadDataRemovingFailures();
		void SaveData();
        void SaveAndReloadData();
	}
}
