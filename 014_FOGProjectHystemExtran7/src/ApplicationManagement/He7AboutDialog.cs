using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using Evdania.Gui.Controls;

namespace FOG.Project.HystemExtran7.ApplicationManagement {
    /// <summary>
    /// Dialog for all about information
    /// </summary>
    public partial class He7AboutDialog : StandardApplicationDialog {
        #region private members

        private readonly IBelnoTra m_extension;

        #endregion private members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="He7AboutDialog"/> class
        /// </summary>
        public He7AboutDialog(IBelnoTra extension) {
            m_extension = extension;
            InitializeComponent();
        }

        #endregion Constructor

        #region Event handling

        /// <summary>
        /// Show license info dialog when double clicking with mouse on program logo
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event argument</param>
        private void pictureBoxLogo_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Licence errors are shown as a warning and the about dialog stays open.
            try {
                m_extension.License.ShowLicenseInfoDialog();
            } catch (Exception exc) {
                CommonUtils.ShowWarningMessage(this, exc.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowLicense control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowLicense_Click(object sender, EventArgs e) {
            try {
                m_extension.License.ShowLicenseDialog();
            } catch (Exception exc) {
                CommonUtils.ShowWarningMessage(this, exc.Message);
            }
        }

        /// <summary>
        /// Returns the four-part version of this assembly, for example "7.2.1234.0", used as the
        /// build text in the version label.
        /// </summary>
        private static string GetVersionText() {
            AssemblyName assemblyName = typeof(He7AboutDialog).Assembly.GetName();

            string buildDate = assemblyName.Version.ToString();
            return buildDate;
        }

        /// <summary>
        /// Fills the version and license labels after loading
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void HystemExtranAboutDialog_Load(object sender, EventArgs e) {
            // Hidden first so the button stays hidden when HE7intern() returns false or an earlier
            // step throws.
            btnTestUpdateChecker.Visible = false;
            try {
                string buildDate = GetVersionText();
                // The version label text from the resources holds the placeholders "%build%" and
                // "%application_version%". Each Replace does nothing if its placeholder is
                // missing.
                labelVersion.Text = labelVersion.Text.Replace("%build%", buildDate)
                                             .Replace("%application_version%", "7.2");

                // Reading the licence can throw. The catch below then shows a warning and the
                // dialog still opens.
                lblLicenseVersion.Text = m_extension.License.LicenseVersion;

                // The test update dialog is reachable only when this check returns true.
                if (HelperClassGeneral.HE7intern()) {
                    btnTestUpdateChecker.Visible = true;
                }
            } catch (Exception exc) {
                CommonUtils.ShowWarningMessage(this, exc.Message);
            }
        }

        private void btnTestUpdateChecker_Click(object sender, EventArgs e) {
            var testDia = new TestUpdateCheckerDialog();
            testDia.ShowDialog(this);
        }

        /// <summary>
        /// Runs a forced update check, so the check takes place even if one was done recently.
        /// </summary>
        private void btnLookForUpdates_Click(object sender, EventArgs e) {
            try {
                // The update URL is built from this assembly's file version inside the
                // constructor.
                var updateChecker = new He7UpdateChecker(new AssemblyName(typeof(IApplication).Assembly.FullName).Version);
                updateChecker.ForceCheckForUpdates();
            } catch (FogValidationException exVal) {
                CommonUtils.ShowWarningMessage(this, exVal.Message);
            } catch (Exception exc) {
                CommonUtils.ShowWarningMessage(this, exc.ToString());
            }
        }

        #endregion Event handling
    }
}
