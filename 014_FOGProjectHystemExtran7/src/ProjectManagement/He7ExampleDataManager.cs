/*
 * Copies the example project shipped with the installation into a version-named folder under the
 * user's Personal folder, and can reset it. The user setting ExampleDataAlreadyCopied records that
 * the copy was done, or that the folder already existed, so CreateExampleDataOnce extracts at most
 * once. ResetExampleData removes the folder by moving it to a "_trash" sibling and deleting that,
 * then extracts the archive again.
 */
using System;
using System.IO;
using System.Reflection;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using Fog.Application;
using FOG.Common.Files;
using FOG.Common.Controls;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ProjectManagement
{
    public class He7ExampleDataManager : IExampleDataManager
    {
        #region IExampleDataManager implementation

        /// <summary>
        /// If the old folder cannot be removed, this throws FogValidationException before anything
        /// is extracted.
        /// </summary>
        public void ResetExampleData()
        {
            if (!DeleteExampleData())
            {
                throw new FogValidationException(Resources.CANNOT_RESET_EXAMPLE_DATA);
            }

            CreateExampleData();
            SetFlag();
        }

        public void CreateExampleDataOnce()
        {
            if (Settings.Default.ExampleDataAlreadyCopied)
            {
                return;
            }

            // An existing folder counts as already copied, so example data is never extracted over
            // a folder the user already has.
            if (FileSystemContext.Default.DirectoryExists(ExampleDirectory))
            {
                SetFlag();
                return;
            }

            CreateExampleData();
            SetFlag();
        }

        #endregion IExampleDataManager implementation

        private void SetFlag()
        {
            Settings.Default.ExampleDataAlreadyCopied = true;
            Settings.Default.Save();
        }

        private void CreateExampleData()
        {
            string directory = ExampleDirectory;

            // get bin folder
            string codeBase = Assembly.GetExecutingAssembly().Location;
            FileInfo fileInfo = new FileInfo(codeBase);
            if (fileInfo.DirectoryName == null)
            {
                throw new DirectoryNotFoundException(string.Format("Cannot find bin directory"));
            }
            // The archive is looked up in a Beispiel folder one level above the folder of the
            // executing assembly.
            string zipPath = Path.Combine(fileInfo.DirectoryName, @"..\Beispiel\FOG_Beispiel.zip");

            if (!FileSystemContext.Default.FileExists(zipPath))
            {
                throw new FileNotFoundException(Resources.EXAMPLE_DATA_MISSING_IN_INSTALLATION);
            }

            // Folder to extract system example to
            var toDirectory = Path.Combine(directory, "FOG_Beispiel");

            // When the FOG_Beispiel subfolder already exists, extraction is skipped without error.
            if (Directory.Exists(toDirectory))
            {
                return;
            }

            FileSystemContext.Default.CreateDirectory(directory);
            IZipFileDecompressor decompressor = new IonicZipFileDecompressor();
            // The archive is extracted into the version folder itself; toDirectory is used only
            // for the existence check above.
            decompressor.Uncompress(zipPath, directory);
        }

        private bool DeleteExampleData()
        {
            string directory = ExampleDirectory;

            string dstPath = directory + "_trash";

            // move directory to trash
            if (!FileSystemContext.Default.DirectoryExists(directory))
            {
                return true;
            }

            // If the move fails, nothing is deleted and false is returned, which makes
            // ResetExampleData throw.
            if (!FileSystemContext.Default.MoveDirectory(directory, dstPath))
            {
                return false;
            }

            return FileSystemContext.Default.DeleteDirectory(dstPath, true);
        }

        private string ExampleDirectory
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetFogDirectoryName());
            }
        }

        private string GetFogDirectoryName()
        {
            // Create the application object
            var factory = new FogApplicationFactory();
            // A new application object is created each time ExampleDirectory is read, only to get
            // the version.
            IFogApplication appl = factory.CreateApplication();

            // Get application version
            var ver = appl.Version.ApplicationVersion;

            // Only the major and minor numbers are used, so version 10.2 gives "FOG 10.2" and
            // every build of that minor version shares the folder.
            string directoryName = "FOG " + ver.Major + "." + ver.Minor;

            return directoryName;
        }
    }
}
