using System;
using System.Windows.Forms;
using FOG.Interfaces;
using OBREREX.License;

namespace FOG.License.LicensingTasks
{
    /// <summary>
    /// Opens the license viewer of the active checker. Any exception, including the one thrown when
    /// the license file did not open, becomes a failed result with a fixed prefix.
    /// </summary>
    public class ShowLicensesTask : LicensingTask
    {
        public ShowLicensesTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
            KeepsDialogOpened = true;
        }

        public IWin32Window ParentWindow { get; set; }

        public override ITaskResult Perform()
        {
            try
            {
                ((ILicenseChecker)CurrentIndividualLicenseChecker).ShowLicenseViewer(ParentWindow);

                return SucceededResult();
            }
            catch (Exception exc)
            {
                return FailedResult("Can't view licenses:" + exc.Message);
            }
        }
    }
}
