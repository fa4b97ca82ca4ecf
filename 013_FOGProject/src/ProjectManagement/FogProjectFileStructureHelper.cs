using System.IO;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Implements rules for file paths in a project
    /// </summary>
    public static class FogProjectFileStructureHelper
    {
        /// <summary>
        /// Returns the GDB with source files path
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetModelDatabasePath(this IFogProject project)
        {
            return Path.Combine(project.ProjectPath,
                project.ConfigurationManager.RepositoryDescription.GdbModelFolderName);
        }

        internal static string GetModelDatabasePath(this FogProjectRepositoryName projectName, IFogConfigurationManager configurationManager)
        {
            return Path.Combine(projectName.NewProjectDir.FullName,
                configurationManager.RepositoryDescription.GdbModelFolderName);
        }
        /// <summary>
        /// Returns the location of the diary files
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetDiaryFileLocation(this IFogProject project)
        {
            return Path.Combine(project.ProjectPath,
                project.ConfigurationManager.RepositoryDescription.DiaryTxtFilename);
        }

        /// <summary>
        /// Gets the location of the time series catalogue relatev to the project folder
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetTimeSeriesCatalogLocation(this IFogProject project)
        {
            // The catalogue lives three folder levels above the project folder; for C:\R\A\B\P the
            // root is C:\R.
            string pathToProject = Path.GetDirectoryName(
                Path.GetDirectoryName(Path.GetDirectoryName(project.ProjectPath)));

            // A project path with fewer than three parent levels gives null instead of a path.
            if (pathToProject == null)
                return null;

            return Path.Combine(pathToProject,
                project.ConfigurationManager.RepositoryDescription.TimeSeriesCatalogueFolderName);
        }

        /// <summary>
        /// Gets the location of the calibration catalogue
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static string GetCalibrationCatalogLocation(this IFogProject project)
        {
            string pathToProject = Path.GetDirectoryName(
                Path.GetDirectoryName(Path.GetDirectoryName(project.ProjectPath)));

            // As for the time series catalogue, a root with too few levels gives null.
            if (pathToProject == null)
                return null;

            return Path.Combine(pathToProject, project.ConfigurationManager.RepositoryDescription.CalibrationCatalogueName);
        }

        /// <summary>
        /// Returns the location of the metadata file
        /// </summary>
        /// <param name="rootPath">The root path.</param>
        /// <param name="configurationManager"> </param>
        /// <returns></returns>
        public static string GetMetadataFileLocation(string rootPath, IFogConfigurationManager configurationManager)
        {
            return Path.Combine(rootPath, configurationManager.RepositoryDescription.MetadataXmlFileName);
        }

    }
}
