/*
 * Applies one key entered by the user to the active checker. Validate rejects a null or empty key,
 * and a LicenseException from ApplyKey becomes a failed result with the can't-apply text in front.
 */
using FOG.Interfaces;
using OBREREX.License;
using FOG.License.Properties;

namespace FOG.License.LicensingTasks
{
    public class ApplySingleActivationKeyTask : LicensingTask, IApplySingleActivationKeyTask
    {
        public ApplySingleActivationKeyTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
        }

        public string ActivationKey { get; set; }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(ActivationKey))
            {
                throw new LicenseException(Resources.ACTIVATION_KEY_MUST_EXIST);
            }
        }

        public override ITaskResult Perform()
        {
            try
            {
                ((ILicenseActivator)CurrentIndividualLicenseChecker).ApplyKey(ActivationKey);

                // Also reached for keys the protector reports as already used.
                return SucceededResult(Resources.KEY_HAS_BEEN_APPLIED);
            }
            catch (LicenseException exc)
            {
                return FailedResult(Resources.CANT_APPLY_KEY + exc.Message);
            }
        }
    }
}
