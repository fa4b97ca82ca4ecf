/*
 * Unpacks the model database of each template, for the cultures the application offers, from its
 * zip the first time it is needed. The templates root is a per-version folder under the
 * machine-wide application data folder, and each culture has its own subfolder named like a
 * culture name such as "en". For each subfolder whose name is one of the application's culture
 * names, the WGS\Model folder gets a Model.gdb directory unpacked from Model.gdb.zip next to it,
 * unless that directory already exists.
 */
namespace Fog.Evdania.Application.ProjectManagement
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using FOG.Common;
    using FOG.Common.Files;
    using FOG.Interfaces;

    internal class He7TemplateExtractor : ITemplateExtractor
    {
        private readonly IFogApplication m_application;
        private const string TEMPLATES_FOLDER_NAME = "Templates";

        private const string DEFAULT_SPATIAL_REFERENCE = "WGS";

        private const string MODEL_DIRECTORY_NAME = "Model";

        private const string MODEL_GDB_NAME = "Model.gdb";

        private const string ZIPPED_MODEL_GDB_FILE_NAME = "Model.gdb.zip";

        private const string MODULE_NAME = "HystemExtran7";

        public He7TemplateExtractor(IFogApplication application)
        {
            m_application = application;
        }

        public void ExtractTemplateIfNotExisting()
        {
            // Throws when the templates root is missing, before any culture is processed.
            DirectoryInfo allTemplates = new DirectoryInfo(this.GetAllTemplatesRootPath());

            string commonSubPath = Path.Combine(DEFAULT_SPATIAL_REFERENCE, MODEL_DIRECTORY_NAME);

            // Culture names are compared exactly, so a folder named "EN" does not match the
            // culture "en".
            HashSet<string> supportedCultures = new HashSet<string>();
            foreach (CultureInfo availableCulture in m_application.AvailableCultures)
                supportedCultures.Add(availableCulture.Name);

            foreach (DirectoryInfo directory in allTemplates.GetDirectories())
            {
                // skip unsupported cultures
                if (supportedCultures.Contains(directory.Name))
                {

                    string modelDirectory = Path.Combine(directory.FullName, commonSubPath);
                    string outDirectory = Path.Combine(modelDirectory, MODEL_GDB_NAME);
                    // An existing Model.gdb directory is taken as already extracted, even when it
                    // is empty.
                    if (!FileSystemContext.Default.DirectoryExists(outDirectory))
                    {
                        // The target directory is created before the zip is unpacked into it.
                        FileSystemContext.Default.CreateDirectory(outDirectory);
                        string zippedModelPath = Path.Combine(modelDirectory, ZIPPED_MODEL_GDB_FILE_NAME);
                        new IonicZipFileDecompressor().Uncompress(zippedModelPath, outDirectory);
                    }
                }
            }
        }

        private string GetAllTemplatesRootPath()
        {
            // For version 7.4 this is the common application data folder plus
            // evdania\FOG\7.4\Templates\HystemExtran7. A missing folder throws.
            string allTemplatesFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ApplicationDirectorySubpath), TEMPLATES_FOLDER_NAME, MODULE_NAME);
            if (!Directory.Exists(allTemplatesFolder))
                throw new ApplicationException("Template folder does not exist in installation");
            return allTemplatesFolder;
        }

        private string ApplicationDirectorySubpath => Path.Combine("evdania", "FOG", this.VersionString);

        /// <summary>
        /// Only the major and minor numbers are used, so 7.4.2 gives "7.4".
        /// </summary>
        private string VersionString => $"{m_application.Version.ApplicationVersion.Major}.{m_application.Version.ApplicationVersion.Minor}";
    }
}
