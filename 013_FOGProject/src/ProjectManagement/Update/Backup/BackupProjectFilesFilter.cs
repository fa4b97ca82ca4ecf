/*
 * Backup file filter that passes every file except those whose extension equals the inherited lock
 * extension.
 */
using System.IO;

namespace FOG.Project.ProjectManagement.Update.Backup
{
    public class BackupProjectFilesFilter : FogProjectFileFilter
    {
        public override System.Predicate<string> GetFilePathFilter()
        {
            return filePath => Path.GetExtension(filePath) != LOCK_EXTENSION;
        }
    }
}
