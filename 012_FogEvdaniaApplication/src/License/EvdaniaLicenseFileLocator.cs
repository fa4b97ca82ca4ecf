using System.Collections.Generic;
using System.IO;
using FOG.Common;
using FOG.Interfaces;
using FOG.License;

namespace Fog.Evdania.Application.License
{
    /// <summary>
    /// Designed to find location of license files.
    /// </summary>
    internal sealed class EvdaniaLicenseFileLocator : DemoCopyBasedLicenseFileLocator, ILicenseAssistantProvider
    {
        public EvdaniaLicenseFileLocator(IFogApplication fogApplication)
        {
            m_applicationDescription = fogApplication.Description;
            m_applicationVersion = fogApplication.Version.ApplicationVersion;
        }

        /// <summary>
        /// License rediscovery.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            UpdateCurrentLicenseLocation();
        }

        /// <inheritdoc />
        protected override string DefaultLocalDataSubLocation
        {
            get { return m_applicationDescription.CommonProgramDataSubpath; }
        }

        /// <inheritdoc />
        public override string LicenseFileName
        {
            // Major and minor are joined with no separator, so version 12.3 gives "fog123.lic",
            // the same name as version 1.23.
            get { return string.Format("fog{0}{1}.lic", m_applicationVersion.Major, m_applicationVersion.Minor); }
        }

        /// <summary>
        /// Demo license file basic name.
        /// </summary>
        public override string DemoLicenseFileName
        {
            get { return string.Format("fog{0}{1}.lic.demo", m_applicationVersion.Major, m_applicationVersion.Minor); }
        }

        /// <inheritdoc />
        public string LicenseAssistantLocation
        {
            get { return Path.Combine(FileSystemContext.Default.AssemblyDirectory, LICENSE_ASSISTANT_NAME); }
        }

        /// <inheritdoc />
        public string LicenseConfigFileLocation
        {
            get { return Path.Combine(FileSystemContext.Default.AssemblyDirectory, LICENSE_CONFIG_NAME); }
        }

        /// <summary>
        /// Reads content of existing liclocation file and returns path which could be set as new current license location for current <c>IManagingLicenseChecker</c>.
        /// </summary>
        /// <returns>The new license location; an empty string if liclocation file is not found in common place for the product.</returns>
        private string ReadNewLicenseFileLocation()
        {
            // The files are tried in order: "liclocation.dat" wins over "liclocation", and only
            // the first line of the first file found is read.
            foreach (string s in LicLocationFilePaths)
            {
                if (File.Exists(s))
                {
                    using (StreamReader sr = new StreamReader(s))
                    {
                        // An empty or blank first line gives an empty string, which callers treat
                        // the same as a missing redirect file.
                        return (sr.ReadLine() ?? string.Empty).Trim();
                    }
                }
            }

            return string.Empty;
        }

        /// <inheritdoc cref="LicenseFileLocator.UpdateCurrentLicenseLocation" />
        public override bool UpdateCurrentLicenseLocation()
        {
            var licFilePath = ReadNewLicenseFileLocation();
            if (string.IsNullOrEmpty(licFilePath))
            {
                ChooseAvailableDefaultFile();
                return false;
            }

            // Ordinal, case-sensitive comparison, so a path that differs only in letter case
            // counts as a change.
            if (LicenseFilePath == licFilePath)
            {
                return false;
            }

            LicenseFilePath = licFilePath;
            return true;
        }

        /// <summary>
        /// Built on each access, so it follows later changes to DefaultLicenseDirectoryPath.
        /// </summary>
        private IEnumerable<string> LicLocationFilePaths
        {
            get
            {
                return new[]
                {
                    Path.Combine(DefaultLicenseDirectoryPath, LICLOCATION_FILE_NAME_1),
                    Path.Combine(DefaultLicenseDirectoryPath, LICLOCATION_FILE_NAME_2)
                };
            }
        }

        #region Private members

        //to be able to change license key with license assistent (have access wtih limited rights)
        private const string LICENSE_ASSISTANT_NAME = "EvdaniaLizenzAssistent.exe";
        private const string LICENSE_CONFIG_NAME = "fog.LA.config";
        private const string LICLOCATION_FILE_NAME_1 = "liclocation.dat";
        private const string LICLOCATION_FILE_NAME_2 = "liclocation";

        private readonly IFogApplicationDescription m_applicationDescription;
        private readonly System.Version m_applicationVersion;

        #endregion

    }
}
