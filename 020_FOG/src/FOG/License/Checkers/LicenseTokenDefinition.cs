/*
 * Holds the inputs for creating a license token: module type, internal module name, location,
 * tracking flag and description. Defaults are an empty description, no tracking and Unspecified
 * location. Only the last three can change after construction.
 */
using FOG.Interfaces;

namespace FOG.License.Checkers
{
    public class LicenseTokenDefinition
    {
        /// <summary>
        /// Leaves the internal module name null; the checker builds its early forbidding tokens
        /// this way.
        /// </summary>
        public LicenseTokenDefinition(LicenseModuleType licenseType)
            : this(licenseType, null)
        {
        }

        public LicenseTokenDefinition(LicenseModuleType licenseType, string internalModuleName)
        {
            LicenseType = licenseType;
            InternalModuleName = internalModuleName;
            Description = string.Empty;
            KeepTrackOfThisLicense = false;
            LicenseLocation = LicenseLocation.Unspecified;
        }

        public LicenseModuleType LicenseType { get; private set; }
        public string InternalModuleName { get; private set; }
        public LicenseLocation LicenseLocation { get; set; }
        public bool KeepTrackOfThisLicense { get; set; }
        public string Description { get; set; }
    }
}
