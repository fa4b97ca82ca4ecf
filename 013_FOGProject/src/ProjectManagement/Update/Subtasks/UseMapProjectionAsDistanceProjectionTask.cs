/*
 * In the folder that holds the workspace, creates distance.prj as a copy of map.prj when
 * distance.prj does not exist yet. An existing distance.prj is never overwritten, so running the
 * task again changes nothing. When map.prj is missing as well, a warning is logged and nothing is
 * written.
 */
using System;
using System.IO;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UseMapProjectionAsDistanceProjectionTask : ProjectUpdateSubTask
    {

        public UseMapProjectionAsDistanceProjectionTask()
        {
            IsIncluded = true;
        }

        private const string DISTANCE_PRJ_FILE_NAME = "distance.prj";
        private const string MAP_PRJ_FILE_NAME = "map.prj";

        public override string TaskName
        {
            get { return Resources.USE_MAP_PROJECTION_AS_DISTANCE_TASK_NAME; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            string databaseDirectory = Path.GetDirectoryName(workspaceName.Workspace.PathName);
            // Path.GetDirectoryName gives null for a root path. Without a folder, neither file
            // path could be built.
            if (databaseDirectory == null)
            {
                throw new Exception("Can't get parent directory path for workspace");
            }
            string mapProjectionPath = Path.Combine(databaseDirectory, MAP_PRJ_FILE_NAME);
            string distanceProjectionPath = Path.Combine(databaseDirectory, DISTANCE_PRJ_FILE_NAME);

            // The distance file is checked first, so that a projection already in place is kept.
            if (FileSystemContext.Default.FileExists(distanceProjectionPath))
            {
                return;
            }
            if (FileSystemContext.Default.FileExists(mapProjectionPath))
            {
                FileSystemContext.Default.CopyFile(mapProjectionPath, distanceProjectionPath);
            }
            else
            {
                Log.AddEntry(TaskName, Resources.PROJECT_IS_MISSING_MAP_PROJECTION, EventType.Warning);
            }
        }
    }
}
