/*
 * Multilocation checker that uses an HeIndividualLicenseChecker and an HeLicenseFileLocator, with
 * license file activation done by an external license assistant program. The assistant receives
 * the license read key as its argument. The call blocks, polling every half second, until the
 * assistant ends, and then lets the locator decide whether the license location changed so the
 * file gets reopened.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using FOG.License.Checkers;
using System.Security;
using System.Security.Permissions;

namespace FOG.License {
    public class HeMultilocationLicenseChecker : MultilocationLicenseChecker {
        bool m_licenseAssistantFinished;

        public HeMultilocationLicenseChecker() {
            this.Caption = Properties.Resources.MODULE_HYSTEM_EXTRAN;
            this.ActiveLicenseLocation = LicenseLocation.LocalSingleUse;
            this.SetLicenseChecker(new HeIndividualLicenseChecker());

            this.LicenseFileLocator = new HeLicenseFileLocator();
        }

        public override void ShowLicenseFileActivationDialog(IWin32Window parentWindow) {
            // Reset so a flag left over from an earlier run does not end the wait at once.
            m_licenseAssistantFinished = false;
            HeLicenseFileLocator locator = (HeLicenseFileLocator)this.LicenseFileLocator;
            var readParams = ((BaseIndividualLicenseChecker)DefaultLicenseChecker).PrepareLicenseReadingParameters();
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.CreateNoWindow = false;
            startInfo.FileName = locator.LicenseAssistantLocation;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.WorkingDirectory = this.LicenseFileLocator.DefaultLicenseDirectoryPath;
            startInfo.UseShellExecute = false;
            
            // The read key is passed as plain command-line text; its BSTR is zeroed and freed
            // right after formatting.
            IntPtr ptrInKey = readParams.CreatePointerToReadKey();
            startInfo.Arguments = String.Format("{0}", 
                System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrInKey));

            readParams.ReleasePointerToReadKey(ptrInKey);


            var licenseAssistantProcess = Process.Start(startInfo);
            licenseAssistantProcess.Exited += OnLicenseAssistantExited;
            // Either the Exited handler or HasExited ends the wait; the calling thread is blocked
            // meanwhile.
            while (!m_licenseAssistantFinished  && !licenseAssistantProcess.HasExited) {
                Thread.Sleep(500);
            }
            HandleLicenseLocationChanges();
        }

        /// <summary>
        /// Sets the flag polled by ShowLicenseFileActivationDialog.
        /// </summary>
        void OnLicenseAssistantExited(object sender, EventArgs e) {
            m_licenseAssistantFinished = true;
        }
    }
}
