/*
 * Checks licenses across several locations, using an individual checker and a file locator set in
 * the constructor. The activation dialog starts an external license assistant with a key, a config
 * path and a language. It blocks the calling thread until that process ends, then handles any
 * license location changes. A flag shared with the process's Exited handler lets the wait loop
 * stop early.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.License;
using FOG.License.Checkers;
using OBREREX.License.Checkers;

namespace Fog.Evdania.Application.License
{
    internal sealed class HeMultilocationLicenseChecker : MultilocationLicenseChecker
    {
        public HeMultilocationLicenseChecker(LicenseFileLocator licenseFileLocator)
            : base()
        {
            Caption = Properties.Resources.MODULE_HYSTEM_EXTRAN;
            SetLicenseChecker(new HeIndividualLicenseChecker());
            LicenseFileLocator = licenseFileLocator;
        }

        /// <inheritdoc />
        public override void ShowLicenseFileActivationDialog(IWin32Window parentWindow)
        {
            // Reset so a flag left from an earlier assistant run cannot end this wait at once.
            m_licenseAssistantFinished = false;
            // The cast throws InvalidCastException unless the locator also implements
            // ILicenseAssistantProvider.
            var locator = (ILicenseAssistantProvider)LicenseFileLocator;
            var readingParameters = ((BaseIndividualLicenseChecker)DefaultLicenseChecker).PrepareLicenseReadingParameters();
            var processInfo = new ProcessStartInfo
            {
                CreateNoWindow = false,
                FileName = locator.LicenseAssistantLocation,
                WindowStyle = ProcessWindowStyle.Normal,
                WorkingDirectory = LicenseFileLocator.DefaultLicenseDirectoryPath,
                UseShellExecute = false
            };


            var pKey = readingParameters.CreatePointerToReadKey();
            var cfgLocation = locator.LicenseConfigFileLocation;
            var lang = "en-us";
            if (DefaultLicenseChecker is HeIndividualLicenseChecker individualChecker)
            {
                lang = individualChecker.Language;
            }

            // The key pointer is read as a BSTR and the config path is quoted so spaces survive.
            // The language stays "en-us" unless the checker is the He type.
            processInfo.Arguments = $"{Marshal.PtrToStringBSTR(pKey)} \"{cfgLocation}\" {lang}";
            // Released right after the argument string is built, so the pointer is not used past
            // this point.
            readingParameters.ReleasePointerToReadKey(pKey);
            var activationProcess = Process.Start(processInfo);
            if (activationProcess == null)
            {
                throw new Exception("Can't start process");
            }

            activationProcess.Exited += OnLicenseAssistantExited;
            // Polls every 500 ms until either the Exited flag is set or the process reports it has
            // exited.
            while (!m_licenseAssistantFinished && !activationProcess.HasExited)
            {
                Thread.Sleep(500);
            }

            HandleLicenseLocationChanges();
        }

        /// <inheritdoc />
        public override bool LicenceFileNameIsValid(out string message)
        {
            return HeIndividualLicenseChecker.CheckLicencePath(LicenseFileLocator.LicenseFilePath, out message);
        }

        #region Private members

        private void OnLicenseAssistantExited(object sender, EventArgs e)
        {
            m_licenseAssistantFinished = true;
        }

        private bool m_licenseAssistantFinished;

        #endregion
    }
}
