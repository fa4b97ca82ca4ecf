/*
 * A status made of a module that may be null, a license type and a description text.
 */
namespace FOG.Interfaces
{
    public interface ILicenseStatus
    {
        LicenseModuleType? Module { get;}
        FogLicenseType LicenseType { get;}

        string LicenseDescription { get; }
    }
}
