/*
 * Adds a demo license file as a fallback to the default license file lookup. Initialize builds the
 * demo path in the same default folder, then picks the regular default file when it exists and the
 * demo file otherwise.
 */
using System.IO;

namespace FOG.License
{
    public abstract class DemoCopyBasedLicenseFileLocator : LicenseFileLocator
    {
        public abstract string DemoLicenseFileName { get; }

        public override void Initialize()
        {
            base.Initialize();
            DefaultLocalDemoFilePath = Path.Combine(LocateDefaultLicenseFolderPath(), DemoLicenseFileName);
            // This relies on DefaultLocalFilePath, so it must run after base.Initialize. If
            // neither file exists, LicenseFilePath keeps its previous value.
            ChooseAvailableDefaultFile();
        }

        protected void ChooseAvailableDefaultFile()
        {
            if (HasDefaultLicenseFile())
            {
                LicenseFilePath = DefaultLocalFilePath;
            }
            else if (HasDefaultDemoLicenseFile())
            {
                LicenseFilePath = DefaultLocalDemoFilePath;
            }
        }

        protected string DefaultLocalDemoFilePath { get; set; }

        public bool HasDefaultDemoLicenseFile()
        {
            return HasFile(DefaultLocalDemoFilePath);
        }
    }
}
