/*
 * Chooses the help file when the object is built. It builds a culture-specific .chm name in the
 * help folder under the installation directory, and falls back to the English file if the
 * localized one is missing. The relative subpath is stored on the instance and the absolute path
 * on EvdaniaHelp.
 */
using System;
using System.IO;

using Evdania.Gui.Controls;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Project
{
    internal sealed class He7HelpSystem : HelpSystem
    {
		private const string HELP_FILE_PREFIX = @"foghilfe";
		private const string HELP_FILE_FOLDER_NAME = @"help";
        
		public He7HelpSystem(Interfaces.IFogConfigurationManager configurationManager)
			: base(configurationManager)
		{
			var installDirectoryPath = GetProductInstallationPath();

			//Help file
			string relativeLocalHelpFilePath = HELP_FILE_PREFIX + @"." + configurationManager.Extension.FogApplication.SelectedCulture.Name + @".chm";
			// For culture "de-DE" the names are foghilfe.de-DE.chm and the fallback
			// foghilfe.en.chm.
			var relativeEnglishHelpFilePath = HELP_FILE_PREFIX + @".en.chm";

			var helpFileSubpath = Path.Combine(HELP_FILE_FOLDER_NAME, relativeLocalHelpFilePath);
			var absoluteHelpFilePath = Path.Combine(installDirectoryPath, helpFileSubpath);
			// Only the localized file is checked. On fallback, both paths switch together so they
			// stay consistent.
			if (!FileSystemContext.Default.FileExists(absoluteHelpFilePath))
			{
				helpFileSubpath = Path.Combine(HELP_FILE_FOLDER_NAME, relativeEnglishHelpFilePath);
				absoluteHelpFilePath = Path.Combine(installDirectoryPath, helpFileSubpath);
			}
			this.HelpFileSubpath = helpFileSubpath;
			EvdaniaHelp.HelpFile = absoluteHelpFilePath;
		}

        protected override string GetProductInstallationPath()
        {
			// FileInfo treats the assembly directory as a file, so Directory gives its parent
			// folder, e.g. app\bin gives app.
			var assemblyFileInfo = new FileInfo(FileSystemContext.Default.AssemblyDirectory);
			var possiblyNullInstallationDirectory = assemblyFileInfo.Directory;
			// Directory is null when the path is a root.
			if (possiblyNullInstallationDirectory == null)
			{
				throw new Exception("Install path not found");
			}
			string installationDirectory = possiblyNullInstallationDirectory?.FullName;
			return installationDirectory;
        }
    }
}
