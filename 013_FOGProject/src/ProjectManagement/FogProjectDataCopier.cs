/*
 * Builds a new project folder from an existing project or from a template. It clears or creates
 * the target folder, copies the model database folder and then the project's top-level files
 * through FogFileCopierProcess, renames the copied .mxd after the new folder, and writes default
 * values into the new folder's metadata. Every step reads the configuration manager from
 * Repository, so Repository must be set first. The two copy methods return the new .mxd path or
 * null; on failure they construct a FOGException and stop early, and a copier result of -3 also
 * removes the new folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Copies files into new project
    /// </summary>
    internal class FogProjectDataCopier
    {
        /// <summary>
        /// Bundles the values that SetDefaultMetadataValues writes; IsNew also decides whether
        /// version, project ID and language are written.
        /// </summary>
        private class DefaultMetadataValues
        {
            public string NewProjectDirectory { get; set; }
            public string MxdFilePath { get; set; }
            public Boolean IsNew { get; set; }
            public string Language { get; set; }
        }

        /// <summary>
        /// Must be set before any public method is called; its ConfigurationManager supplies the
        /// configuration, the current user and the template language to every step.
        /// </summary>
        public FogProjectRepository Repository { get; set; }

        /// <summary>
        /// Copies sourceProject into newProjectDir and returns the path of the renamed .mxd, or
        /// null if any step fails. The steps run in a fixed order: clear the target, create it,
        /// copy the model database, copy the top-level project files, open the copied metadata,
        /// rename the .mxd, copy plugin subdirectories, then write metadata. With makeNew set, the
        /// diary file is left out and the metadata gets a fresh version, project ID and language.
        /// </summary>
        public string CopyProjectDataFromAnotherProject(
            string actionName,
            IFogProject sourceProject,
            DirectoryInfo newProjectDir,
            Boolean makeNew)
        {
            try
            {
                var cfgManager = Repository.ConfigurationManager;

                var sourceProjectDir = new DirectoryInfo(sourceProject.ProjectPath);
                var parentProjectDir = newProjectDir.Parent;

                // An existing target is emptied first so old files do not mix with the copy;
                // deletion errors are swallowed when no top-level files remain (see
                // DeleteDirectoryOrContent).
                if (newProjectDir.Exists)
                {
                    DeleteDirectoryOrContent(newProjectDir);
                }

                try
                {
                    // CreateSubdirectory returns a new DirectoryInfo, which replaces the reference
                    // so later steps use the created folder.
                    if (!newProjectDir.Exists)
                        newProjectDir = parentProjectDir.CreateSubdirectory(newProjectDir.Name);
                }
                catch (Exception ex)
                {
                    new FOGException(string.Format(Resources.UNABLE_TO_CREATE_FOLDER, newProjectDir.FullName), ex);
                    return null;
                }

                // The database folder name comes from the source project's repository description
                // and is placed under the new folder, giving <new>\<GdbModelFolderName>; null
                // means creation failed.
                var newProjectGeodatabaseFolder = GetOrCreateNewProjectGeodatabaseFolder(sourceProject, newProjectDir.FullName);

                if (newProjectGeodatabaseFolder == null)
                    return null;

                // Copies the contents of the source project's model database folder into the new
                // database folder; StartProcess is given actionName joined with the MODEL_FILES
                // text.
                var fileCopier = new FogFileCopierProcess(cfgManager,
                    new DirectoryInfo(sourceProject.GetModelDatabasePath()),
                    newProjectGeodatabaseFolder);

                var res = fileCopier.StartProcess(actionName + " " + Resources.MODEL_FILES);

                // A result of -2 returns null and leaves the new folder in place; -3 also deletes
                // the new folder recursively before returning null. Any other value, FILECOPIER_OK
                // included, continues to the file copy.
                switch (res)
                {
                    case -2:
                        return null;
                    case -3:
                        try
                        {
                            newProjectDir.Delete(true);
                        }
                        catch (Exception ex)
                        {
                            new FOGException(
                                Resources.REPOSITORY_CANT_ROLLBACK_OPERATION,
                                ex);
                        }

                        return null;
                }

                var filesToCopy = new List<FileInfo>();

                // Only the top-level files of the source folder are listed; subfolders arrive
                // through the database copy and through CopyPluginContents.
                if (!makeNew)
                    // add project files before diary, as if diary would start with changes lines
                    filesToCopy.AddRange(sourceProjectDir.GetFiles());
                else
                {
                    // if not adding changes, only copy meta files and custom files
                    var diaryFilePath = sourceProject.GetDiaryFileLocation();
                    // The diary is matched by its full path as built by GetDiaryFileLocation under
                    // ProjectPath.
                    filesToCopy.AddRange(sourceProjectDir.GetFiles()
                        .Where(file => file.FullName != diaryFilePath));
                }

                // The second copier takes an explicit file list and copies it into the root of the
                // new folder. Unlike the database copy, any result other than FILECOPIER_OK
                // returns null without cleanup.
                fileCopier = new FogFileCopierProcess(cfgManager,
                    filesToCopy,
                    null, newProjectDir);

                res = fileCopier.StartProcess(actionName + " " + Resources.PROJECT_FILES);

                if (res != FogFileCopierProcess.FILECOPIER_OK)
                    return null;

                IFogProjectMetadata metadata;
                try
                {
                    // Metadata is read from the new folder, so it reflects the files just copied;
                    // any exception returns null.
                    metadata =
                        new FogProjectMetadata(newProjectDir.FullName, cfgManager);
                }
                catch (Exception)
                {
                    return null;
                }

                // The new .mxd takes the folder name with its extension replaced: folder "Lake"
                // gives <new>\Lake.mxd, and folder "Lake.v2" also gives <new>\Lake.mxd because
                // ChangeExtension drops ".v2".
                var newMxdFilePath = Path.Combine(newProjectDir.FullName, Path.ChangeExtension(newProjectDir.Name, ".mxd"));
                // The source .mxd was copied under its old file name, so it is looked up by that
                // name inside the new folder.
                var oldModelFile = new FileInfo(Path.Combine(newProjectDir.FullName, Path.GetFileName(sourceProject.MxdFilePath)));
                try
                {
                    // The rename is a copy followed by a delete, and it is skipped when the file
                    // is missing or already has the target name. CopyTo does not overwrite, so an
                    // existing target .mxd throws and the method returns null.
                    if (oldModelFile.Exists && oldModelFile.FullName != newMxdFilePath)
                    {

                        oldModelFile.CopyTo(newMxdFilePath);
                        oldModelFile.Delete();
                    }
                }
                catch (Exception ex)
                {
                    new FOGException(
                        string.Format(Resources.CANT_COPY_FILE + Environment.NewLine +
                        "'{0}' -> '{1}'",
                                      oldModelFile.FullName, 
                                      newMxdFilePath), ex);
                    return null;
                }

                // Language comes from the current template language, not from the source project,
                // and is written only when makeNew is set.
                var metadataValues = new DefaultMetadataValues()
                {
                    MxdFilePath = newMxdFilePath,
                    NewProjectDirectory = newProjectDir.Name,
                    IsNew = makeNew,
                    Language = cfgManager.CurrentTemplateLanguage.Name
                };

                // Plugin subdirectories are copied after the rename and before metadata is
                // written; a false result returns null.
                if (!CopyPluginContents(sourceProject, newProjectDir, actionName))
                    return null;

                // The .mxd path is returned only when the metadata was saved; otherwise control
                // falls through to the final null.
                if (SetDefaultMetadataValues(metadata, metadataValues))
                    return newMxdFilePath;
                
            }
            catch (Exception ex)
            {
                new FOGException(Resources.ERROR_COPYING_PROJECT_FILES, ex);
            }

            return null;
        }

        /// <summary>
        /// Copies each name in sourceProject.SubdirectoryNamesToCopy into a same-named new
        /// subfolder, returning true when all are copied or the list is empty. It returns false
        /// before copying anything when the configuration manager is not an
        /// IFogPluginFactoriesProvider or has no PluginFactories, and it stops at the first target
        /// subfolder that already exists.
        /// </summary>
        private Boolean CopyPluginContents(IFogProject sourceProject, DirectoryInfo destinationDirectory, string actionNameProject)
        {
            var pluginFactoryProjectObject = Repository.ConfigurationManager as IFogPluginFactoriesProvider;
            var sourceProjectDir = new DirectoryInfo(sourceProject.ProjectPath);
            if (pluginFactoryProjectObject == null || pluginFactoryProjectObject.PluginFactories == null)
                return false;

            foreach (string projectName in sourceProject.SubdirectoryNamesToCopy)
            {
                string newOutDir = Path.Combine(destinationDirectory.FullName, projectName);
                // A subfolder that already exists is treated as an error rather than merged,
                // because CreateSubdirectory alone would not fail on it.
                if (Directory.Exists(newOutDir))
                {
                    new FOGException("Error during copying plugin content: Directory " + newOutDir + " already exists");
                    return false;
                }

                var newOutDirObject = destinationDirectory.CreateSubdirectory(projectName);
                var fileCopier = new FogFileCopierProcess(Repository.ConfigurationManager, new DirectoryInfo(Path.Combine(sourceProjectDir.FullName, projectName)), newOutDirObject);
                string outputName = actionNameProject + " " + projectName;

                var res = fileCopier.StartProcess(outputName + " " + Resources.MODEL_FILES);

                // The results are handled as in the main database copy: -2 returns false, and -3
                // deletes the whole destination project folder, not just this subfolder, before
                // returning false. Other values move on to the next subfolder.
                switch (res)
                {
                    case -2:
                        return false;
                    case -3:
                        try
                        {
                            destinationDirectory.Delete(true);
                        }
                        catch (Exception ex)
                        {
                            new FOGException(
                                Resources.REPOSITORY_CANT_ROLLBACK_OPERATION,
                                ex);
                        }
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the directory recursively. If that throws, the exception is rethrown only when
        /// the folder still exists and still holds top-level files; a folder that is gone or holds
        /// only subfolders counts as cleared, and the caller continues.
        /// </summary>
        private void DeleteDirectoryOrContent(DirectoryInfo directory)
        {
            try
            {
                if (directory.Exists)
                {
                    directory.Delete(true);
                }
            }
            catch (Exception)
            {
                if (directory.Exists && directory.GetFiles().Length > 0)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the project's own database path.
        /// </summary>
        private DirectoryInfo GetOrCreateProjectGeodatabaseFolder(IFogProject project)
        {
            string folder = string.Empty;
            try
            {
                folder = project.GetModelDatabasePath();
                FileSystemContext.Default.CreateDirectoryIfNecessary(folder);
                return new DirectoryInfo(folder);
            }
            catch (Exception ex)
            {
                new FOGException(
                    string.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, folder),
                    ex);
                return null;
            }
        }
        /// <summary>
        /// Builds targetDirectoryPath\&lt;GdbModelFolderName&gt; from the source project's
        /// configuration and creates it if absent. It returns null if combining the path or
        /// creating the folder throws, and callers treat null as failure.
        /// </summary>
        private DirectoryInfo GetOrCreateNewProjectGeodatabaseFolder(IFogProject sourceProject,
            string targetDirectoryPath)
        {
            string folder = string.Empty;
            try
            {
                folder = Path.Combine(targetDirectoryPath,
                  sourceProject.ConfigurationManager.RepositoryDescription.GdbModelFolderName);
                FileSystemContext.Default.CreateDirectoryIfNecessary(folder);
                return new DirectoryInfo(folder);
            }
            catch (Exception ex)
            {
                new FOGException(
                    string.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, folder),
                    ex);
                return null;
            }
        }

        /// <summary>
        /// Restores sourceProject into newProjectDir by the same steps as
        /// CopyProjectDataFromAnotherProject, with these differences: an existing target is reused,
        /// not cleared; all top-level files, the diary included, are copied; plugin subdirectories
        /// are not copied; and metadata is written with IsNew false. It returns nothing, so each
        /// failure just ends the method early.
        /// </summary>
        public void RestoreProject(
            string actionName,
            IFogProject sourceProject,
            DirectoryInfo newProjectDir,
            string cityDirName,
            string modelCatalogDirName)
        {
            try
            {
                var cfgManager = Repository.ConfigurationManager;

                var sourceProjectDir = new DirectoryInfo(sourceProject.ProjectPath);
                var parentProjectDir = newProjectDir.Parent;

                if (!newProjectDir.Exists)
                {
                    try
                    {
                        newProjectDir = parentProjectDir.CreateSubdirectory(newProjectDir.Name);
                    }
                    catch (Exception ex)
                    {
                        new FOGException(string.Format(Resources.UNABLE_TO_CREATE_FOLDER, newProjectDir.FullName), ex);
                        return;
                    }
                }

                // The database folder is built under the new project folder, as in
                // CopyProjectDataFromAnotherProject.
                var newProjectGeodatabaseFolder = GetOrCreateNewProjectGeodatabaseFolder(sourceProject, newProjectDir.FullName);

                if (newProjectGeodatabaseFolder == null)
                    return;

                var fileCopier = new FogFileCopierProcess(
                    cfgManager,
                    new DirectoryInfo(sourceProject.GetModelDatabasePath()), 
                    newProjectGeodatabaseFolder);

                var res = fileCopier.StartProcess(actionName + " " + Resources.MODEL_FILES);

                switch (res)
                {
                    case -2:
                        return;
                    case -3:
                        try
                        {
                            newProjectDir.Delete(true);
                        }
                        catch (Exception ex)
                        {
                            new FOGException(
                                Resources.REPOSITORY_CANT_ROLLBACK_OPERATION,
                                ex);
                        }
                        return;
                }

                var filesToCopy = new List<FileInfo>();

                // The diary is included here, because a restore keeps the project's change
                // history.
                filesToCopy.AddRange(sourceProjectDir.GetFiles());

                fileCopier = new FogFileCopierProcess(cfgManager,
                    filesToCopy,
                    null, newProjectDir);

                res = fileCopier.StartProcess(actionName + " " + Resources.PROJECT_FILES);

                if (res != FogFileCopierProcess.FILECOPIER_OK)
                    return;

                IFogProjectMetadata metadata;
                try
                {
                    metadata = new FogProjectMetadata(newProjectDir.FullName, cfgManager);
                }
                catch (Exception)
                {
                    return;
                }

                // This follows the same rename rule as the copy path: a source "Old.mxd" copied
                // into folder "Lake" becomes <new>\Lake.mxd.
                var oldMxdFilePath = Path.Combine(
                    newProjectDir.FullName,
                    Path.GetFileName(sourceProject.MxdFilePath));

                var newMxdFilePath = Path.Combine(
                    newProjectDir.FullName,
                    Path.ChangeExtension(newProjectDir.Name, ".mxd"));

                var oldModelFile = new FileInfo(oldMxdFilePath);
                try
                {
                    if (oldModelFile.Exists && oldModelFile.FullName != newMxdFilePath)
                    {
                        oldModelFile.CopyTo(newMxdFilePath);
                        oldModelFile.Delete();
                    }
                }
                catch (Exception ex)
                {
                    new FOGException(
                        string.Format(Resources.CANT_COPY_FILE + Environment.NewLine +
                        "'{0}' -> '{1}'",
                                      oldModelFile.FullName,
                                      newMxdFilePath), ex);
                    return;
                }

                var metadataValues = new DefaultMetadataValues()
                {
                    MxdFilePath = newMxdFilePath,
                    NewProjectDirectory = newProjectDir.Name,
                    IsNew = false,
                    Language =  cfgManager.CurrentTemplateLanguage.Name
                };

                SetDefaultMetadataValues(metadata, metadataValues);

            }
            catch (Exception ex)
            {
                new FOGException(Resources.ERROR_COPYING_PROJECT_FILES, ex);
            }
        }

        /// <summary>
        /// Creates a project from a template and returns the path of its .mxd, or null.
        /// sourceProjectDir is the template's model database folder: its contents go to the new
        /// database folder, while the .mxd, the metadata and, optionally, the diary are taken from
        /// its parent folder. With templateModeCopy set, the .mxd keeps its template name and the
        /// metadata is not updated.
        /// </summary>
        public string CopyNewProjectDataFromTemplate(string action,
            DirectoryInfo sourceProjectDir,
            FogProjectRepositoryName projectName,
            Boolean makeNew, Boolean templateModeCopy)
        {
            try
            {
                var cfgManager = Repository.ConfigurationManager;

                var newProjectDir = projectName.NewProjectDir;

                // Both branches end with an empty, existing folder: a missing one is created, and
                // an existing one is deleted with its contents and recreated. Refresh reloads the
                // DirectoryInfo's cached state so later reads see the new folder.
                if (!newProjectDir.Exists)
                {
                    try
                    {
                        FileSystemContext.Default.CreateDirectoryIfNecessary(newProjectDir.FullName);
                        newProjectDir.Refresh();
                    }
                    catch (Exception ex)
                    {
                        new FOGException(
                            string.Format(Resources.UNABLE_TO_CREATE_FOLDER, newProjectDir.FullName),
                            ex);
                        return null;
                    }
                }
                else
                {
                    try
                    {
                        FileSystemContext.Default.DeleteDirectory(newProjectDir.FullName, true);
                        FileSystemContext.Default.CreateDirectoryIfNecessary(newProjectDir.FullName);
                        newProjectDir.Refresh();
                    }
                    catch (Exception ex)
                    {
                        new FOGException(
                            string.Format(Resources.UNABLE_TO_CREATE_FOLDER, newProjectDir.FullName),
                            ex);
                        return null;
                    }
                }
                
                DirectoryInfo newProjectGeoDbDir = null;
                try
                {
                    // The database path is NewProjectDir\<GdbModelFolderName>, taken from the
                    // current configuration rather than from a source project.
                    newProjectGeoDbDir = new DirectoryInfo(projectName.GetModelDatabasePath(cfgManager));
                    if (!newProjectGeoDbDir.Exists)
                    {
                        FileSystemContext.Default.CreateDirectoryIfNecessary(newProjectGeoDbDir.FullName);
                        newProjectGeoDbDir.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    new FOGException(
                        string.Format(Resources.UNABLE_TO_CREATE_FOLDER, newProjectGeoDbDir.FullName),
                        ex);
                    return null;
                }

                var fileCopier = new FogFileCopierProcess(cfgManager,
                    new DirectoryInfo(sourceProjectDir.FullName),
                    newProjectGeoDbDir);

                var res = fileCopier.StartProcess(action + " " + Resources.MODEL_FILES);

                // A result of -3 removes the whole new project folder through FileSystemContext
                // before returning null; -2 returns null without cleanup.
                switch (res)
                {
                    case -2:
                        return null;
                    case -3:
                        try
                        {
                            FileSystemContext.Default.DeleteDirectory(projectName.NewProjectDir.FullName, true);
                        }
                        catch (Exception ex)
                        {
                            new FOGException(
                                Resources.REPOSITORY_CANT_ROLLBACK_OPERATION,
                                ex);
                        }
                        return null;
                }

                var filesToCopy = new List<FileInfo>();

                // The .mxd sits in the parent of sourceProjectDir and is named after the folder
                // four levels above sourceProjectDir. For example, C:\T\Alpha\x\y\Model\Gdb gives
                // C:\T\Alpha\x\y\Model\Alpha.mxd. A shallower path leaves a Parent null, and the
                // outer catch then returns null.
                string mxdPath = Path.Combine(sourceProjectDir.Parent.FullName,
                    sourceProjectDir.Parent.Parent.Parent.Parent.Name + ".mxd");
                string metadataPath = FogProjectFileStructureHelper.GetMetadataFileLocation(sourceProjectDir.Parent.FullName, cfgManager);

                // The .mxd and the metadata file are listed whether or not they exist; the diary
                // is added only when makeNew is false and the file exists.
                filesToCopy.Add(new FileInfo(mxdPath));
                filesToCopy.Add(new FileInfo(metadataPath));

                if (!makeNew)
                {
                    string diaryPath =
                        Path.Combine(sourceProjectDir.Parent.FullName,
                        cfgManager.RepositoryDescription.DiaryTxtFilename);
                    try
                    {
                        var diaryFile = new FileInfo(diaryPath);
                        if (diaryFile.Exists)
                            filesToCopy.Add(diaryFile);
                    }
                    catch (Exception ex)
                    {
                        // A failed diary lookup does not stop the copy; the project is created
                        // without the diary.
                        new FOGException(
                            Resources.CANT_OBTAIN_DIARY_FILE,
                            ex, false);
                    }
                }

                fileCopier = new FogFileCopierProcess(cfgManager,
                    filesToCopy,
                    null, projectName.NewProjectDir);

                res = fileCopier.StartProcess(action + " " + Resources.PROJECT_FILES);

                // Any result other than FILECOPIER_OK returns null without deleting the new
                // folder.
                if (res != FogFileCopierProcess.FILECOPIER_OK)
                    return null;

                IFogProjectMetadata metadata;
                try
                {
                    metadata = 
                        new FogProjectMetadata(projectName.NewProjectDir.FullName, cfgManager);
                }
                catch (Exception)
                {
                    return null;
                }

                // In template mode the returned path points at the copied template .mxd, built
                // from the same ancestor folder name as the file list above.
                if (!templateModeCopy)
                {
                    // Unlike the other copy path, this name appends ".mxd" to the folder name, so
                    // folder "Lake.v2" gives Lake.v2.mxd.
                    string newMxdFilePath = Path.Combine(projectName.NewProjectDir.FullName, projectName.NewProjectDir.Name + ".mxd");
                    var metadataValues = new DefaultMetadataValues()
                    {
                        MxdFilePath = newMxdFilePath,
                        NewProjectDirectory = projectName.NewProjectDir.Name,
                        IsNew = makeNew,
                        Language = cfgManager.CurrentTemplateLanguage.Name
                    };

                    FileInfo oldModelFile;
                    try
                    {
                        oldModelFile =
                            new FileInfo(Path.Combine(projectName.NewProjectDir.FullName,
                             sourceProjectDir.Parent.Parent.Parent.Parent.Name + ".mxd"));
                    }
                    catch (Exception ex)
                    {
                        new FOGException(
                            Resources.COULD_NOT_READ_FILE + " '" +
                            projectName.NewProjectDir.FullName + "\\" +
                            sourceProjectDir.Name + ".mxd'", ex);
                        return null;
                    }
                
                    try
                    {
                        // Equal full paths mean the ancestor folder and the new folder share a
                        // name, so no rename is needed.
                        if (oldModelFile.FullName != newMxdFilePath)
                        {
                            FileSystemContext.Default.CopyFile(oldModelFile.FullName, newMxdFilePath);
                            FileSystemContext.Default.DeleteFile(oldModelFile.FullName);
                        }
                    }
                    catch (Exception ex)
                    {

                        new FOGException(
                            Resources.CANT_COPY_FILE + " '" + oldModelFile.FullName +
                            "' \nto file '" + newMxdFilePath + "'", ex);
                        return null;
                    }

                    // The path is returned only when the metadata was saved; otherwise control
                    // falls through to the final null.
                    if (SetDefaultMetadataValues(metadata, metadataValues))
                        return newMxdFilePath;
                }
                else
                {
                    return Path.Combine(
                                projectName.NewProjectDir.FullName,
                                sourceProjectDir.Parent.Parent.Parent.Parent.Name + ".mxd");
                }
            }
            catch (Exception ex)
            {
                new FOGException(Resources.ERROR_COPYING_PROJECT_FILES, ex);
            }

            return null;
        }

        /// <summary>
        /// Writes the current user name, the new folder name and the .mxd path into metadata. For a
        /// new project it also sets Version to "Master", a fresh GUID as Project ID, and the
        /// template language. SaveLastModifiedNow then receives IsNew. Any exception yields false,
        /// and the copy methods then return null.
        /// </summary>
        private Boolean SetDefaultMetadataValues(IFogProjectMetadata metadata, DefaultMetadataValues metadataValues)
        {
            try
            {
                var cfgManager = Repository.ConfigurationManager;
                metadata.SetValue("Last User", cfgManager.CurrentUser.UserName);
                metadata.SetValue("Model (Folder) Name", metadataValues.NewProjectDirectory);
                metadata.SetValue("Model Path", metadataValues.MxdFilePath);

                if (metadataValues.IsNew)
                {
                    metadata.SetValue("Version", "Master");
                    metadata.SetValue("Project ID", Guid.NewGuid().ToString());
                    metadata.SetValue("Language", metadataValues.Language);
                }

                metadata.SaveLastModifiedNow(metadataValues.IsNew);
                return true;
            }
            catch (Exception ex)
            {
                new FOGException(Resources.ERROR_SETTING_DEFAULT_METADATA, ex);
            }

            return false;
        }
    }
}
