using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface ILicenseChecker
    {
        /// <summary>
        /// Retrives a license. <c>ILicenseToken</c> must be disposed of.
        /// </summary>
        /// <returns><c>ILicenseToken</c> for requested license type.</returns>
        ILicenseToken RequestDisposableLicense(LicenseModuleType moduleType);

        /// <summary>
        /// Terminates all open connections.
        /// </summary>
        void TerminateAllLicenseSession();

        /// <summary>
        /// Shows License viewer window for the specified parent window.
        /// </summary>
        void ShowLicenseViewer(IWin32Window parentWindow);

        /// <summary>
        /// Version text of the licence system.
        /// </summary>
        string GetLicenseVersion();
    }
}
