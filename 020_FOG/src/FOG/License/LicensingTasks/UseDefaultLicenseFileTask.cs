/*
 * Switches the multilocation checker back to its default license file. Validate checks nothing, a
 * LicenseException becomes a failed result with the can't-return text in front, and other
 * exceptions propagate.
 */
using FOG.Interfaces;
using OBREREX.License;
using FOG.License.Properties;

namespace FOG.License.LicensingTasks
{
    public class UseDefaultLicenseFileTask : LicensingTask
    {
        public UseDefaultLicenseFileTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
        }

        public override void Validate()
        {
        }

        public override ITaskResult Perform()
        {
            try
            {
                m_licenseChecker.ChangeLicenseFileToDefault();

                return SucceededResult(Resources.LICENSE_FILE_IS_CHANGED_TO_DEFAULT);
            }
            catch (LicenseException exc)
            {
                return FailedResult(Resources.CAN_T_RETURN_TO_DEFAULT_LICENSE_FILE + exc.Message);
            }
        }
    }
}
