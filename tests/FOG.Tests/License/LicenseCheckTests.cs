/*
 * Runs the licence checker built by the application's licensing, initialised with German, through
 * its queries and tasks in a setting where nothing is licensed. Every test expects a refusal. A
 * token comes back in demo mode, the licence viewer is unsuccessful, and switching to the default
 * file succeeds but still refuses. Activation by key, serial or file fails either in Validate or
 * in Perform. Expected messages are read by resource name from the licensing assembly, so the
 * tests check which message came back rather than its wording.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using Fog.Application;
using FOG.Interfaces;
using FOG.License;
using FOG.License.LicensingTasks;
using OBREREX.License;
using Xunit;

namespace FOG.Tests.License
{
    public class LicenseCheckTests
    {
        /// <summary>
        /// Six dash-separated groups of five characters; the three-group serial in the format test
        /// is the form Validate rejects.
        /// </summary>
        private const string WELL_FORMED_SERIAL = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-Z1234";

        /// <summary>
        /// The checker the extension creates at start: from the application's licensing, initialised
        /// on the default licence file.
        /// </summary>
        private static IMultilocationLicenseChecker CreateInitializedChecker()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();
            IManagingLicenseChecker checker = application.Licensing.CreateLicenseChecker();
            checker.Initialize(LicenseLanguage.German);
            return (IMultilocationLicenseChecker)checker;
        }

        /// <summary>
        /// Looks a message up by its resource name in FOG.License.Properties.Resources of the
        /// assembly that defines LicenseException.
        /// </summary>
        private static string LicenseText(string name)
        {
            return new ResourceManager("FOG.License.Properties.Resources", typeof(LicenseException).Assembly).GetString(name);
        }

        [Fact]
        public void ApplicationLicenceIsRefused()
        {
            IMultilocationLicenseChecker checker = CreateInitializedChecker();

            // The token is disposable and is released by the using block even though it was
            // refused.
            using (ILicenseToken token = checker.RequestDisposableLicense(LicenseModuleType.HystemExtran))
            {
                Assert.False(token.Allowed);
                Assert.True(token.IsDemoMode);
                Assert.False(string.IsNullOrEmpty(token.LicenseDescription));
            }
            // Besides the refused token, the checker reports no additional cultures and no
            // training version.
            Assert.Empty(checker.AllditionalCultures);
            Assert.False(checker.IsTrainingVersion);
        }

        [Fact]
        public void LicenceViewerHasNothingToShow()
        {
            var task = new ShowLicensesTask(CreateInitializedChecker());

            ITaskResult result = task.Perform();

            Assert.False(result.IsSuccessful);
        }

        [Fact]
        public void ReturningToTheDefaultLicenceFileStillRefuses()
        {
            IMultilocationLicenseChecker checker = CreateInitializedChecker();

            // Switching to the default licence file is reported as successful, yet a token
            // requested afterwards is still refused.
            ITaskResult result = new UseDefaultLicenseFileTask(checker).Perform();

            Assert.True(result.IsSuccessful);
            using (ILicenseToken token = checker.RequestDisposableLicense(LicenseModuleType.HystemExtran))
            {
                Assert.False(token.Allowed);
            }
        }

        [Fact]
        public void ActivationKeyIsNotApplied()
        {
            var task = new ApplySingleActivationKeyTask(CreateInitializedChecker()) { ActivationKey = WELL_FORMED_SERIAL };

            // Validate passes for this well-formed key, so the failure only shows in Perform's
            // result, whose message begins with the CANT_APPLY_KEY text.
            task.Validate();
            ITaskResult result = task.Perform();

            Assert.False(result.IsSuccessful);
            Assert.StartsWith(LicenseText("CANT_APPLY_KEY"), result.Message);
        }

        [Fact]
        public void SerialActivationIsRefusedBeforeTheRequest()
        {
            var parameters = new ActivationParameters { UserName = "Works", UserEmail = "works@example.org", SerialNumber = WELL_FORMED_SERIAL };
            var task = new ActivateWithSerialTask(CreateInitializedChecker()) { ActivationParameters = parameters };

            // Even with a well-formed serial Validate throws with the
            // SERIAL_NUMBER_IS_NOT_VALIDATED text, and calling Perform anyway returns an
            // unsuccessful result rather than throwing.
            var exception = Assert.Throws<LicenseException>(() => task.Validate());
            Assert.Equal(LicenseText("SERIAL_NUMBER_IS_NOT_VALIDATED"), exception.Message);
            Assert.False(task.Perform().IsSuccessful);
        }

        [Fact]
        public void SerialOfAnotherFormIsRejectedBeforeTheProtectorIsAsked()
        {
            var parameters = new ActivationParameters { UserName = "Works", UserEmail = "works@example.org", SerialNumber = "ABCDE-FGHIJ-KLMNO" };
            var task = new ActivateWithSerialTask(CreateInitializedChecker()) { ActivationParameters = parameters };

            var exception = Assert.Throws<LicenseException>(() => task.Validate());
            // A three-group serial fails with the SERIAL_FORMAT_IS_INVALID text instead.
            Assert.Equal(LicenseText("SERIAL_FORMAT_IS_INVALID"), exception.Message);
        }

        [Fact]
        public void ActivationFileSkipsCommentsAndReportsEachRefusedKey()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The semicolon lines, the indented one included, and the blank line are skipped;
                // the bare key and the same key padded with spaces both count, so two keys are
                // tried.
                File.WriteAllLines(path, new[] { "; keys", "", "   ; indented comment", WELL_FORMED_SERIAL, "  " + WELL_FORMED_SERIAL + "  " });
                var task = new ApplyActivationFileTask(CreateInitializedChecker()) { ActivationFilePath = path };

                task.Validate();
                ITaskResult result = task.Perform();

                Assert.False(result.IsSuccessful);
                // The message splits into a header line followed by one line per refused key: two
                // keys give three lines.
                string[] lines = result.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(LicenseText("NOT_ALL_CODES_HAVE_BEEN_APPLIED"), lines[0]);
                Assert.Equal(2, lines.Length - 1);
            }
            finally
            {
                // The temporary file is deleted even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
