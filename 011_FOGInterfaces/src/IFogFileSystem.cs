/*
 * Checks project and computation folder layouts and creates model database directories.
 * AcceptDirectoryCreation and UndoDirectoryCreation commit or roll back created folders.
 */
using System.IO;

namespace FOG.Interfaces
{
    public interface IFogFileSystem
    {
        IFogConfigurationManager ConfigurationManager { get; }

        bool IsProjectDirectoryStructureConsistent(string mxdFilePath);
        bool IsComputationFolderConsistent(DirectoryInfo pRootFolder);

        void AcceptDirectoryCreation();
        void UndoDirectoryCreation();
        DirectoryInfo CreateNewModelDatabaseDirectory(string rootLocation);
    }
}
