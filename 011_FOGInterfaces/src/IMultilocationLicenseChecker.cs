/*
 * Extends the managing checker with switching to a license file path or back to the default, and
 * exposes the active individual checker.
 */
namespace FOG.Interfaces
{
    public interface IMultilocationLicenseChecker : ILocationDependentLicenseChecker, ILicenseChecker, IManagingLicenseChecker
    {
        void ChangeLicenseFile(string licenseFilePath);
        void ChangeLicenseFileToDefault();
        IIndividualLicenseChecker ActiveLicenseChecker { get; }
        string DefaultLocalLicenseFileName { get; }
        string Caption { get; }
    }
}
