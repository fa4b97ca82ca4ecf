using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update.Backup
{
    /// <summary>
    /// Backup strategy that keeps the path of the archive it produced.
    /// </summary>
    public class FogInternalProjectBackupStrategy : FogProjectBackupStrategy
    {
        /// <summary>
        /// Set only by Backup and kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public string BackupFilePath { get; private set; }

        /// <summary>
        /// Create backup of project directory
        /// </summary>
        /// <param name="projectPath">Path to project.</param>
        /// <param name="progressBar">ProgressBar instance</param>
        public void Backup(string projectPath, IFogProgressBar progressBar)
        {
            BackupFilePath = DoBackup(projectPath, progressBar);
        }
    }
}
