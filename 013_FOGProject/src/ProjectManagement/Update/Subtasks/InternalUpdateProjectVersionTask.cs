/*
 * Supplies the two values the version update needs when it runs inside the application: the path
 * of the metadata file beside the project workspace, and the application version.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class InternalUpdateProjectVersionTask : UpdateProjectVersionTask 
    {
        public IFogApplicationDescription ApplicationDescription { get; set; }
        
        FogRepositoryDescription m_repositoryDescription;
        /// <summary>
        /// Built on first access from ApplicationDescription and then cached, so
        /// ApplicationDescription must be set before the first use, and later changes to it are not
        /// picked up.
        /// </summary>
        FogRepositoryDescription RepositoryDescription
        {
            get
            {
                if (m_repositoryDescription == null)
                {
                    m_repositoryDescription = new FogRepositoryDescription(ApplicationDescription);
                }
                return m_repositoryDescription;
            }
        }

        protected override string GetMetadataFilePath(IFogProjectWorkspaceName workspaceName)
        {
            // The metadata file lives in the directory that contains the workspace path; e.g. a
            // workspace at somefolder/Proj.gdb gives somefolder combined with the metadata file
            // name.
            string repositoryPath = Path.GetDirectoryName(workspaceName.Workspace.PathName);
            if (string.IsNullOrEmpty(repositoryPath) || !Directory.Exists(repositoryPath))
            {
                // An empty or non-existent directory aborts the task with a
                // DirectoryNotFoundException.
                throw new DirectoryNotFoundException(repositoryPath ?? string.Empty);
            }
            return Path.Combine(repositoryPath, RepositoryDescription.MetadataXmlFileName);
        }

        protected override string GetFogApplicationVersion()
        {
            // The install path registry value only has to exist; the version returned is that of
            // the executing assembly, as four dotted numbers.
            string fogInstallPath = GetFogInstallPath();
            if (string.IsNullOrEmpty(fogInstallPath))
            {
                throw new System.Exception(Resources.CANT_LOCATE_FOG);
            }

            Assembly ass = Assembly.GetExecutingAssembly();
            AssemblyName assName = ass.GetName();
            return assName.Version.ToString();
        }

        private string GetFogInstallPath()
        {
            return (string)WindowsRegistry.GetValue(RegistryHive.LocalMachine, ApplicationDescription.RegistryKeyPath, "Install path");
        }
    }
}
