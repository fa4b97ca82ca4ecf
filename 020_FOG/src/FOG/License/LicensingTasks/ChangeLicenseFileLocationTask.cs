/*
 * Points the multilocation checker at another license file after checking that the path is given
 * and the file exists.
 */
using System.IO;
using FOG.Interfaces;
using OBREREX.License;
using FOG.License.Properties;

namespace FOG.License.LicensingTasks
{
    public class ChangeLicenseFileLocationTask : LicensingTask
    {
        public ChangeLicenseFileLocationTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
        }

        public string NewLicenseFileLocation { get; set; }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(NewLicenseFileLocation))
            {
                throw new LicenseException(Resources.CONCURRENT_LICENSE_FILE_MUST_BE_SPECIFIED);
            }

            if (!File.Exists(NewLicenseFileLocation))
            {
                throw new LicenseException(Resources.CONCURRENT_LICENSE_FILE_MUST_EXIST);
            }
        }

        public override ITaskResult Perform()
        {
            try
            {
                // Calls the multilocation checker itself rather than the active individual
                // checker. A LicenseException becomes a failed result; other exceptions propagate.
                m_licenseChecker.ChangeLicenseFile(NewLicenseFileLocation);

                return SucceededResult(Resources.CONCURRENT_FILE_HAS_BEEN_CHANGED);
            }
            catch (LicenseException exc)
            {
                return FailedResult(Resources.CANT_SET_CONCURRENT_LICENSE_FILE + exc.Message);
            }
        }
    }
}
