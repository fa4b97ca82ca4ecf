/*
 * Constant names and paths for the application, plus a per-version data folder name built from
 * this assembly's version.
 */
using System;

namespace ProjectUpdater.Template
{
    public class ApplicationDescription
    {
        public const string APPLICATION_DATA_COMPANY_SUBPATH = @"evdania\FOG\";

        public const string APPLICATION_NAME = @"FOG";

        public const string METADATA_FILE_NAME = ("metadata.xml");

        public const string STANDARD_ASSEMBLY_FILE = @"bin\FOGProject.dll";

        public const string FOG_EXTENSION_PROG_ID = "FOG.Extension";

        public static string ApplicationDataFolderName
        {
            get { return APPLICATION_DATA_COMPANY_SUBPATH + ApplicationVersion; }
        }

        public static string ApplicationVersion
        {
            get
            {
                System.Version appVersion = typeof(ApplicationDescription).Assembly.GetName().Version;
                return string.Format("{0}.{1}", appVersion.Major, appVersion.Minor);
            }
        }
    }
}
