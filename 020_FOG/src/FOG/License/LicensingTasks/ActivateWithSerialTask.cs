/*
 * Checks user-entered activation data, then applies the serial as a key on the active checker and
 * sends an activation request email. Validate checks, in order: user name, email and serial are
 * non-empty; the email and serial shapes match; the protector accepts the key. The first failure
 * throws a LicenseException. Perform turns only LicenseExceptions into a failed result; other
 * exceptions propagate.
 */
using System.Text.RegularExpressions;
using FOG.Interfaces;
using OBREREX.License;
using FOG.License.Properties;

namespace FOG.License.LicensingTasks
{
    public class ActivateWithSerialTask : LicensingTask, IActivateWithSerialTask
    {
        public ActivateWithSerialTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
            KeepsDialogOpened = true;
        }

        /// <summary>
        /// Must be set before Validate or Perform; null throws a NullReferenceException.
        /// </summary>
        public IActivationParameters ActivationParameters { get; set; }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(ActivationParameters.UserName))
            {
                throw new LicenseException(Resources.PLEASE_SPECIFY_YOUR_COMPANY_NAME);
            }

            if (string.IsNullOrEmpty(ActivationParameters.UserEmail))
            {
                throw new LicenseException(Resources.PLEASE_SPECIFY_YOUR_EMAIL);
            }

            if (string.IsNullOrEmpty(ActivationParameters.SerialNumber))
            {
                throw new LicenseException(Resources.SERIAL_MUST_BE_SPECIFIED);
            }

            const string EMAIL_FORMAT = @"^([^@]+)@([^@]+)\.([^@]+)$";

            var regexEmail = new Regex(EMAIL_FORMAT);
            if (!regexEmail.IsMatch(ActivationParameters.UserEmail))
            {
                throw new LicenseException(Resources.EMAIL_FORMAT_IS_INVALID);
            }

            // Six groups of exactly five non-hyphen characters joined by hyphens, 35 characters in
            // all.
            const string SERIAL_FORMAT = @"^([^-]{5})-([^-]{5})-([^-]{5})-([^-]{5})-([^-]{5})-([^-]{5})$";

            var regexSerial = new Regex(SERIAL_FORMAT);
            if (!regexSerial.IsMatch(ActivationParameters.SerialNumber))
            {
                throw new LicenseException(Resources.SERIAL_FORMAT_IS_INVALID);
            }

            // The active checker must implement ILicenseActivator, or this cast throws.
            var activator = (ILicenseActivator)CurrentIndividualLicenseChecker;
            var key = ActivationParameters.SerialNumber;

            if (!activator.IsKeyValid(key))
            {
                throw new LicenseException(Resources.SERIAL_NUMBER_IS_NOT_VALIDATED);
            }
        }

        public override ITaskResult Perform()
        {
            try
            {
                var activator = (ILicenseActivator)CurrentIndividualLicenseChecker;
                var key = ActivationParameters.SerialNumber;

                // If the key is rejected, the user name is not set and no activation email is
                // sent.
                activator.ApplyKey(key);

                activator.UserName = ActivationParameters.UserName;
                activator.RequestActivation(ActivationParameters);

                return SucceededResult("");
            }
            catch (LicenseException e)
            {
                return FailedResult(e.Message);
            }
        }

        public string PerformMessage { get; set; }
    }
}
