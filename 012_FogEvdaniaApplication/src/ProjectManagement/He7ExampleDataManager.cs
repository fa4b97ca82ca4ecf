/*
 * Places the bundled example projects in the user's documents folder under a name such as "FOG
 * 7.4", by unpacking a zip that ships next to the installation. A persisted user setting makes the
 * automatic copy happen only once per user, and a folder the user already has also sets that
 * setting. A reset moves the old folder aside, deletes it, unpacks it again and sets the setting.
 * The folder name comes from the version of the running application, and when no application can
 * be created the automatic copy quietly does nothing.
 */
using System;
using System.IO;
using System.Reflection;
using Fog.Evdania.Application.Properties;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Files;
using FOG.Interfaces;
using Fog.Application;

namespace Fog.Evdania.Application.ProjectManagement
{
    public class He7ExampleDataManager : IExampleDataManager
    {
        public void ResetExampleData()
        {
            // If the old folder cannot be moved or deleted, the reset stops here and nothing new
            // is unpacked.
            if (!DeleteExampleData())
                throw new FogValidationException(Resources.CANNOT_RESET_EXAMPLE_DATA);
            CreateExampleData();
            SetFlag();
        }

        public void CreateExampleDataOnce()
        {
            Settings74.Default.Save(); //maybe this is called too early during development for this entrie to be able to choose from the settings
            if (Settings74.Default.ExampleDataAlreadyCopied)
                return;
            string exampleDir = ExampleDirectory;
            // A null directory means no application could be created, and the flag stays unset so
            // a later start can try again.
            if (exampleDir == null)
                return;
            if (FileSystemContext.Default.DirectoryExists(exampleDir))
            {
                SetFlag(); //user has created example data by himself, set flag so it is not recreated after update
                return;
            }
            CreateExampleData();
            SetFlag();
        }

        private void SetFlag()
        {
            Settings74.Default.ExampleDataAlreadyCopied = true;
            Settings74.Default.Save();
        }

        private void CreateExampleData()
        {
            string exampleDir = ExampleDirectory;
            var assInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            if (assInfo.DirectoryName == null)
                throw new DirectoryNotFoundException("Cannot find bin directory");
            // The zip is found relative to the executing assembly's folder, one level up in a
            // "Beispiel" folder.
            string zipTemplateFile = Path.Combine(assInfo.DirectoryName, @"..\Beispiel\FOG_Beispiel.zip");
            if (!FileSystemContext.Default.FileExists(zipTemplateFile))
                throw new FileNotFoundException(Resources.EXAMPLE_DATA_MISSING_IN_INSTALLATION);
            // An existing "FOG_Beispiel" subfolder counts as data already in place, so nothing is
            // overwritten.
            if (Directory.Exists(Path.Combine(exampleDir, "FOG_Beispiel")))
                return;
            FileSystemContext.Default.CreateDirectory(exampleDir);
            new IonicZipFileDecompressor().Uncompress(zipTemplateFile, exampleDir);
        }

        private bool DeleteExampleData()
        {
            string fogDir = ExampleDirectory;
            string fogTrashDir = fogDir + "_trash";
            // A missing folder counts as already deleted.
            if (!FileSystemContext.Default.DirectoryExists(fogDir))
                return true;
            // The folder is renamed to "<folder>_trash" before the recursive delete, so a failed
            // rename returns false and the original stays untouched.
            if (!FileSystemContext.Default.MoveDirectory(fogDir, fogTrashDir))
                return false;
            return FileSystemContext.Default.DeleteDirectory(fogTrashDir, true);
        }

        private string ExampleDirectory
        {
            get
            {
                string dirName = GetFogDirectoryName();
                if (dirName == null)
                    return null;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dirName);
            }
        }

        private string GetFogDirectoryName()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();
            if (application == null)
                return null;
            var version = application.Version.ApplicationVersion;
            // Example: application version 7.4 gives "FOG 7.4".
            return "FOG " + version.Major + "." + version.Minor;
        }
    }
}
