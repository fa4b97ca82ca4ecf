/*
 * Lets an internal user force an update check against a URL they can edit. On load, the text box
 * is prefilled with a test address built from the executing assembly's file major and minor
 * version. Start passes the trimmed text to He7UpdateChecker.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Updater;

#endregion

namespace FOG.Project.HystemExtran7.ApplicationManagement {
    public partial class TestUpdateCheckerDialog : Form {
        public TestUpdateCheckerDialog() {
            InitializeComponent();
        }

        private void TestUpdateChecker_Load(object sender, EventArgs e) {
            const string sformat = "http://update-test.example:81/internes/fog{0}{1}{2}.xml";
            const string revisionLetter = "";
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            int majorVersion = fvi.FileMajorPart;
            int minorVersion = fvi.FileMinorPart;
            // For file version 7.2, argument 0 becomes 7 and argument 1 becomes 2.
            txtTargetUrl.Text = String.Format(sformat, majorVersion, minorVersion, revisionLetter);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void btnStart_Click(object sender, EventArgs e) {
            try {
                // The string constructor uses the text exactly as entered after trimming, with no
                // version-based formatting. A trimmed empty box is still passed on.
                var updateChecker = new He7UpdateChecker(txtTargetUrl.Text.Trim());
                updateChecker.ForceCheckForUpdates();
            } catch (FogValidationException exVal) {
                CommonUtils.ShowWarningMessage(this, exVal.Message);
            } catch (Exception exc) {
                // Exceptions that are not validation failures show ToString, which adds the type
                // and stack trace to the message.
                CommonUtils.ShowWarningMessage(this, exc.ToString());
            }
        }
    }
}
