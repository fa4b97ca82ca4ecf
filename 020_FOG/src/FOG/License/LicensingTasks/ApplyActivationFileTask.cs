/*
 * Applies every key line of an activation file to the active checker, collecting errors instead of
 * stopping at the first one. Validate only requires the path to be set and the file to exist.
 */
using System;
using System.IO;
using System.Text;
using FOG.Interfaces;
using OBREREX.License;
using FOG.License.Properties;

namespace FOG.License.LicensingTasks
{
    public class ApplyActivationFileTask : LicensingTask, IApplyActivationFileTask
    {
        public ApplyActivationFileTask(IMultilocationLicenseChecker licenseChecker)
            : base(licenseChecker)
        {
        }

        public string ActivationFilePath { get; set; }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(ActivationFilePath))
            {
                throw new LicenseException(Resources.ACTIVATION_FILE_MUST_BE_SPECIFIED);
            }

            if (!File.Exists(ActivationFilePath))
            {
                throw new LicenseException(Resources.ACTIVATION_FILE_MUST_EXIST);
            }
        }

        public override ITaskResult Perform()
        {
            var errorMessages = "";

            // The file is read as ASCII.
            using (var reader = new StreamReader(ActivationFilePath, Encoding.ASCII))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine().Trim();

                    try
                    {
                        // Lines are trimmed first. Blank lines and lines starting with ';' are
                        // skipped.
                        if (!string.IsNullOrEmpty(line) && !line.StartsWith(";"))
                        {
                            ((ILicenseActivator)CurrentIndividualLicenseChecker).ApplyKey(line);
                        }
                    }
                    catch (LicenseException exc)
                    {
                        // Each failing line adds one message. Exceptions other than
                        // LicenseException escape Perform.
                        errorMessages = errorMessages + exc.Message + Environment.NewLine;
                    }
                }
            }

            // Example: with three keys where the second fails, the first and third are still
            // applied and the result is a failure listing one message.
            if (string.IsNullOrEmpty(errorMessages))
            {
                return SucceededResult(Resources.CODES_HAVE_BEEN_APPLIED);
            }

            return FailedResult(Resources.NOT_ALL_CODES_HAVE_BEEN_APPLIED + Environment.NewLine + errorMessages);
        }

        public string PerformMessage { get; set; }
    }
}
