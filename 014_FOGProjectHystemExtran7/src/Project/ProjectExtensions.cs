/*
 * Returns the project's 2D model folder, the fixed subfolder of ProjectPath, creating it first if
 * it is missing.
 */
using FOG.Interfaces;
using System.IO;

namespace FOG.Project.HystemExtran7.Project
{
    public static class ProjectExtensions
    {
        private const string DEFAULT_FOLDER_NAME = "2D_Model";
        public static string GetWorkspace2D(this IFogProject project)
        {
            var path = Path.Combine(project.ProjectPath , DEFAULT_FOLDER_NAME);
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
