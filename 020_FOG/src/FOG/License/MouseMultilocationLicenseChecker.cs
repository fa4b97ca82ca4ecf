/*
 * Multilocation checker that uses a MouseIndividualLicenseChecker and a MouseLicenseFileLocator
 * and handles license file activation in-process through a LicenseFileManager form that lists only
 * this checker.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.License.Checkers;

namespace FOG.License {
    public class MouseMultilocationLicenseChecker : MultilocationLicenseChecker {
        public MouseMultilocationLicenseChecker() {
            this.Caption = Properties.Resources.MODULE_MOUSE_EPANET;
            this.ActiveLicenseLocation = LicenseLocation.LocalSingleUse;
            this.SetLicenseChecker(new MouseIndividualLicenseChecker());

            this.LicenseFileLocator = new MouseLicenseFileLocator();
        }

        /// <summary>
        /// The form's task runs only after OK; a non-empty result message is shown with an
        /// information icon on success and a warning icon otherwise, while Cancel or a null task
        /// does nothing.
        /// </summary>
        public override void ShowLicenseFileActivationDialog(IWin32Window parentWindow) {
            LicenseFileManager managerForm = new LicenseFileManager();
            managerForm.LicenseCheckers = new IMultilocationLicenseChecker[] {this};
            managerForm.CurrentLicenseChecker = this;

            if (managerForm.ShowDialog(parentWindow) == DialogResult.OK) {
                var task = managerForm.Task;
                if (task != null) {
                    var result = task.Perform();
                    if (!String.IsNullOrEmpty(result.Message)) {
                        MessageBox.Show(parentWindow, 
                            result.Message, "", 
                            MessageBoxButtons.OK, 
                            result.IsSuccessful ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                    }
                }
            }
        }
    }
}
