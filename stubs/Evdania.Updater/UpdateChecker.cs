// Stands in for the maker's library Evdania.Updater (class UpdateChecker).
using System;
using System.Net;
using System.Windows.Forms;

namespace Evdania.Updater
{
    /// <summary>
    /// Asks the update address for the newest version (the address answers with a version text such
    /// as "7.3.1") and tells the user when it is newer than the running one; a forced check also
    /// tells when there is nothing newer. A failed request throws.
    /// </summary>
    public class UpdateChecker
    {
        private readonly string _url;
        private readonly int _kanal;
        private readonly Version _version;

        public UpdateChecker(string url, int kanal, Version version)
        {
            _url = url;
            _kanal = kanal;
            _version = version;
        }

        public void CheckForUpdates(bool force)
        {
            string answer;
            using (var client = new WebClient())
            {
                answer = client.DownloadString(_url).Trim();
            }
            Version newest = Version.Parse(answer);
            if (newest > _version)
            {
                MessageBox.Show("Eine neue Version ist verfügbar: " + newest + " (installiert: " + _version + ").", "Aktualisierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (force)
            {
                MessageBox.Show("Die installierte Version " + _version + " ist aktuell.", "Aktualisierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
