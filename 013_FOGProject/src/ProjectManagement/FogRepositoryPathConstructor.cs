/*
 * Builds full paths to site or computation data under a hive directory by joining the hive path,
 * the project's city catalogue, a folder name from the repository configuration, and three
 * metadata names. Both public methods share the private city-directory step and differ only in
 * which folder name and metadata fields they use.
 */
namespace FOG.Project.ProjectManagement
{
    using FOG.Interfaces;
    using System.IO;

    /// <summary>
    /// Constructs repository paths.  Expects path to base directory as input and creates real path.
    /// </summary>
    internal class FogRepositoryPathConstructor
    {
        public FogRepositoryPathConstructor(IFogConfigurationManager configurationManager)
        {
            ConfigurationManager = configurationManager;
        }

        public IFogConfigurationManager ConfigurationManager { get; private set; }

        public string GetSiteDataPath(string hiveDirectoryPath, IFogProjectMetadata metadata)
        {
            // If any one of the three site fields is null or empty, the result is string.Empty and
            // no partial path is built.
            if (string.IsNullOrEmpty(metadata.SiteCatalogue) || string.IsNullOrEmpty(metadata.SiteSubcatalogue) || string.IsNullOrEmpty(metadata.SiteCatalogueName))
            {
                return string.Empty;
            }
            // For example, hive "H", city "C", folder "F", catalogue "A", subcatalogue "B" and
            // name "N" give H\C\F\A\B\N on Windows.
            string fullFileGdbPath = Path.Combine(
                Path.Combine(
                    Path.Combine(
                        Path.Combine(GetCityDirectoryPath(hiveDirectoryPath, metadata), ConfigurationManager.RepositoryDescription.SiteCatalogueFolderName),
                        metadata.SiteCatalogue),
                    metadata.SiteSubcatalogue),
                metadata.SiteCatalogueName);
            return fullFileGdbPath;
        }

        public string GetComputationDataPath(string hiveDirectoryPath, IFogProjectMetadata metadata)
        {
            if (string.IsNullOrEmpty(metadata.ComputationCatalogue) || string.IsNullOrEmpty(metadata.ComputationSubcatalogue) || string.IsNullOrEmpty(metadata.ComputationCatalogueName))
            {
                return string.Empty;
            }
            string fullFileGdbPath = Path.Combine(
                Path.Combine(
                    Path.Combine(
                        Path.Combine(GetCityDirectoryPath(hiveDirectoryPath, metadata), ConfigurationManager.RepositoryDescription.ComputationCatalogueFolderName),
                        metadata.ComputationCatalogue),
                    metadata.ComputationSubcatalogue),
                metadata.ComputationCatalogueName);
            return fullFileGdbPath;
        }

        private string GetCityDirectoryPath(string hiveDirectoryPath, IFogProjectMetadata metadata)
        {
            // The cast throws InvalidCastException unless metadata also implements
            // IFogProjectWorkspaceLocation.
            return Path.Combine(hiveDirectoryPath, ((IFogProjectWorkspaceLocation)metadata).CityCatalogue);
        }
    }
}
