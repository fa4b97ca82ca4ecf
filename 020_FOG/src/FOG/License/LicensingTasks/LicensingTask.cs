/*
 * Base for licensing tasks. Validate does nothing by default, and subclasses throw
 * LicenseException from it for bad input. Perform returns a TaskResult built by the helper
 * methods. The individual checker is read from the multilocation checker on every access, so a
 * task acts on whichever checker is active at that moment.
 */
using FOG.Interfaces;
using OBREREX.License;

namespace FOG.License.LicensingTasks
{
    public abstract class LicensingTask : ILicensingTask
    {
        protected IMultilocationLicenseChecker m_licenseChecker;

        protected LicensingTask(IMultilocationLicenseChecker licenseChecker)
        {
            m_licenseChecker = licenseChecker;
            // Dialogs stay open by default; subclasses may change this through the protected
            // setter.
            KeepsDialogOpened = true;
        }

        public abstract ITaskResult Perform();

        public virtual void Validate()
        {
        }

        public bool KeepsDialogOpened { get; protected set; }

        protected ITaskResult SucceededResult()
        {
            return SucceededResult(string.Empty);
        }

        protected ITaskResult SucceededResult(string message)
        {
            return new TaskResult(true, message);
        }

        protected ITaskResult FailedResult(string message)
        {
            return new TaskResult(false, message);
        }

        protected IIndividualLicenseChecker CurrentIndividualLicenseChecker => m_licenseChecker.ActiveLicenseChecker;
    }
}
