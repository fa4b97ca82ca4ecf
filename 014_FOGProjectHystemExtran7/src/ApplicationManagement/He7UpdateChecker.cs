/*
 * Builds an update-feed URL and asks the Evdania UpdateChecker to compare the feed against this
 * assembly's file version. The URL is either passed in as given or formatted from a resource
 * template. Forced and normal checks share one path that differs only in the flag passed on. Any
 * failure comes back as a FogValidationException whose message names the URL that was tried.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using FOG.Common.Controls;
using Evdania.Updater;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ApplicationManagement {
    internal class He7UpdateChecker {
        private readonly string m_url;

        public He7UpdateChecker(string url) {
            m_url = url;
        }

        /// <summary>
        /// The resource template receives the file major part as argument 0 and the minor part as
        /// argument 1, so file version 7.2 fills those placeholders with 7 and 2.
        /// </summary>
        public He7UpdateChecker(Version arcMapVersion) {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            int majorVersion = fvi.FileMajorPart;
            int minorVersion = fvi.FileMinorPart;
            const string revisionLetter = "";
            m_url = string.Format(Resources.HE7_UPDATE_URL, majorVersion, minorVersion, revisionLetter);
        }

        public void ForceCheckForUpdates() {
            DoCheckForUpdates(true);
        }

        public void CheckForUpdates() {
            DoCheckForUpdates(false);
        }

        private void DoCheckForUpdates(bool force) {
            try {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // The version being compared is built from major, minor and build only, so the
                // revision part of the file version has no effect on the check.
                var upChecker = new UpdateChecker(m_url, 0, new Version(fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart));
                upChecker.CheckForUpdates(force);
            } catch (Exception ex) {
                // Callers show only Message for FogValidationException, so the URL and the
                // underlying error text are packed into that message.
                throw new FogValidationException(String.Format(FOG.Common.Properties.Resources.COULD_NOT_FIND_URL_TEMPLATE, m_url) + Environment.NewLine + ex.Message);
            }
        }
    }
}
