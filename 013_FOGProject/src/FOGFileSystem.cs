/*
 * Builds and inspects a folder layout on disk. A city folder under a root holds model, site,
 * computation and time-series catalogue folders. Site folders hold optional, raster and urban
 * subfolders. Project folders are checked for a geodatabase folder, an .mxd and a metadata file.
 * Every folder and file name comes from the configuration manager. All creation runs through
 * CreateSubFolder or CreateFolder, which record each folder they actually make;
 * UndoDirectoryCreation then deletes those newest first, or AcceptDirectoryCreation forgets them,
 * so one undo covers every create call since the last undo or accept. The Get...FromFullPath
 * helpers only walk parents of a path and never touch the disk, and most methods turn exceptions
 * into a null or false result.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.IO;
using FOG.Common;

namespace FOG.Project
{
    /// <summary>
    /// Note:
    /// To achieve better performance it won't check if these directories exist on all of the public functions, which gets the value
    /// rather for data saving. That's why, before using accessing the data it is recommended to check if FOGProject is consistent.
    /// </summary>
    internal sealed class FOGFileSystem : IFogFileSystem
    {
        /// <summary>
        /// Folders created by this instance since the last undo or accept, in creation order.
        /// Folders that already existed are found but never added, so an undo removes only what
        /// this instance made.
        /// </summary>
        private List<DirectoryInfo> m_createdFolders = new List<DirectoryInfo>();

        /// <summary>
        /// The configuration manager supplies every folder and file name this class builds or
        /// checks, so it must be set before any other call.
        /// </summary>
        public FOGFileSystem(IFogConfigurationManager configurationManager)
        {
            this.ConfigurationManager = configurationManager;
        }
        public IFogConfigurationManager ConfigurationManager
        {
            private set;
            get;
        }
        /// <summary>
        /// Ensures rootDir\newFolderName and its four catalogue subfolders exist, creating only the
        /// missing ones, and returns the city folder. The first failure returns null but leaves
        /// folders made so far on disk, still recorded for undo. A null rootDir or a null
        /// configured name throws inside the try and also yields null. For example, root D:\Data
        /// with name "North" gives D:\Data\North containing the four catalogue folders.
        /// </summary>
        public DirectoryInfo CreateCityFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                DirectoryInfo cityDir = null, modelCatDir = null, siteCatDir = null, compCatDir = null, timeCatDir = null;
                cityDir = new DirectoryInfo(Path.Combine(rootDir.FullName, newFolderName));
                if (cityDir.Exists == false)
                {
                    cityDir = CreateSubFolder(rootDir, newFolderName);
                    if (cityDir == null)
                        return null;
                }
                modelCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.ModelCatalogueFolderName));
                if (modelCatDir.Exists == false)
                {
                    modelCatDir = CreateSubFolder(cityDir, ConfigurationManager.ModelCatalogueFolderName);
                    if (modelCatDir == null)
                        return null;
                }
                siteCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.SiteCatalogueFolderName));
                if (siteCatDir.Exists == false)
                {
                    siteCatDir = CreateSubFolder(cityDir, ConfigurationManager.SiteCatalogueFolderName);
                    if (siteCatDir == null)
                        return null;
                }
                compCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.ComputationCatalogueFolderName));
                if (compCatDir.Exists == false)
                {
                    compCatDir = CreateSubFolder(cityDir, ConfigurationManager.ComputationCatalogueFolderName);
                    if (compCatDir == null)
                        return null;
                }
                // The time-series catalogue is created here, but GetAllCityFolders does not
                // require it when it lists valid city folders.
                timeCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.TimeSeriesCatalogueFolderName));
                if (timeCatDir.Exists == false)
                {
                    timeCatDir = CreateSubFolder(cityDir, ConfigurationManager.TimeSeriesCatalogueFolderName);
                    if (timeCatDir == null)
                        return null;
                }

                return cityDir;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Runs the same steps as CreateCityFolder and builds the same layout, with the same null
        /// results on failure.
        /// </summary>
        public DirectoryInfo CreateExternalCityFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                DirectoryInfo cityDir = null, modelCatDir = null, siteCatDir = null, compCatDir = null, timeCatDir = null;
                cityDir = new DirectoryInfo(Path.Combine(rootDir.FullName, newFolderName));
                if (cityDir.Exists == false)
                {
                    cityDir = CreateSubFolder(rootDir, newFolderName);
                    if (cityDir == null)
                        return null;
                }
                modelCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.ModelCatalogueFolderName));
                if (modelCatDir.Exists == false)
                {
                    modelCatDir = CreateSubFolder(cityDir, ConfigurationManager.ModelCatalogueFolderName);
                    if (modelCatDir == null)
                        return null;
                }
                siteCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.SiteCatalogueFolderName));
                if (siteCatDir.Exists == false)
                {
                    siteCatDir = CreateSubFolder(cityDir, ConfigurationManager.SiteCatalogueFolderName);
                    if (siteCatDir == null)
                        return null;
                }
                compCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.ComputationCatalogueFolderName));
                if (compCatDir.Exists == false)
                {
                    compCatDir = CreateSubFolder(cityDir, ConfigurationManager.ComputationCatalogueFolderName);
                    if (compCatDir == null)
                        return null;
                }
                timeCatDir = new DirectoryInfo(Path.Combine(cityDir.FullName, ConfigurationManager.TimeSeriesCatalogueFolderName));
                if (timeCatDir.Exists == false)
                {
                    timeCatDir = CreateSubFolder(cityDir, ConfigurationManager.TimeSeriesCatalogueFolderName);
                    if (timeCatDir == null)
                        return null;
                }

                return cityDir;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// rootDir is a city folder. The model catalogue folder is found by using its configured
        /// name as a search pattern, and the first match is taken. The method returns the existing
        /// sub folder newFolderName inside it, or creates and records a new one. If the catalogue
        /// folder is missing, GetSubFolders returns null, indexing it throws, and the catch returns
        /// null.
        /// </summary>
        public DirectoryInfo CreateModelCatalogueFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                DirectoryInfo[] dirs = this.GetSubFolders(rootDir, ConfigurationManager.ModelCatalogueFolderName);
                DirectoryInfo modelSubCatDir = new DirectoryInfo(Path.Combine(dirs[0].FullName, newFolderName));
                if (modelSubCatDir.Exists)
                {
                    return modelSubCatDir;
                }
                return CreateSubFolder(dirs[0], newFolderName);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Same steps as CreateModelCatalogueFolder, but inside the site catalogue folder.
        /// </summary>
        public DirectoryInfo CreateSiteCatalogueFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                DirectoryInfo[] dirs = this.GetSubFolders(rootDir, ConfigurationManager.SiteCatalogueFolderName);
                DirectoryInfo siteSubCatDir = new DirectoryInfo(Path.Combine(dirs[0].FullName, newFolderName));
                if (siteSubCatDir.Exists)
                {
                    return siteSubCatDir;
                }
                return CreateSubFolder(dirs[0], newFolderName);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Here newFolderName is a full path, not a name under a root. A missing site folder is
        /// created under its parent, which must already exist. Then the optional, raster and urban
        /// subfolders are created, and the GDB site folder inside urban. The method returns that
        /// innermost GDB folder, not the site folder. IsSiteFolderConsistent expects the site
        /// folder, which is two levels above the returned one.
        /// </summary>
        public DirectoryInfo CreateSiteFolder(String newFolderName)
        {
            try
            {
                DirectoryInfo siteFolder = new DirectoryInfo(newFolderName);
                if (siteFolder.Exists == false)
                {
                    DirectoryInfo rootDir = siteFolder.Parent;
                    siteFolder = CreateSubFolder(rootDir, siteFolder.Name);
                    // The extra Exists check treats a folder that reports as missing right after
                    // creation as a failure.
                    if (siteFolder == null || siteFolder.Exists == false)
                        return null;
                }

                DirectoryInfo optional = CreateSubFolder(siteFolder, ConfigurationManager.DefaultOptionalFolderName);
                if (optional == null)
                    return null;

                // RasterSubFolder
                DirectoryInfo subRaster = CreateSubFolder(siteFolder, ConfigurationManager.DefaultRasterFolderName);
                if (subRaster == null)
                    return null;

                // UrbanSubFolder
                DirectoryInfo subUrban = CreateSubFolder(siteFolder, ConfigurationManager.DefaultUrbanFolderName);
                if (subUrban == null)
                    return null;

                DirectoryInfo subSiteDataShapefile = CreateSubFolder(subUrban, ConfigurationManager.GDBSiteFolderName);
                if (subSiteDataShapefile == null)
                    return null;

                return subSiteDataShapefile;
            }
            catch (Exception)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Same steps as CreateModelCatalogueFolder, but inside the computation catalogue folder.
        /// </summary>
        public DirectoryInfo CreateComputationCatalogueFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                DirectoryInfo[] dirs = this.GetSubFolders(rootDir, ConfigurationManager.ComputationCatalogueFolderName);
                DirectoryInfo resultSubCatDir = new DirectoryInfo(Path.Combine(dirs[0].FullName, newFolderName));
                if (resultSubCatDir.Exists)
                {
                    return resultSubCatDir;
                }
                return CreateSubFolder(dirs[0], newFolderName);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns rootDir\newFolderName, creating it only when missing. Only a newly created
        /// folder is recorded for undo. A null root, a missing root, or a null or empty name all
        /// return null without creating anything. Every creation made by the other Create methods
        /// goes through here.
        /// </summary>
        public DirectoryInfo CreateSubFolder(DirectoryInfo rootDir, String newFolderName)
        {
            try
            {
                if (rootDir != null)
                {
                    if (rootDir.Exists)
                    {
                        if (string.IsNullOrEmpty(newFolderName) == false)
                        {
                            DirectoryInfo newDir = new DirectoryInfo(Path.Combine(rootDir.FullName, newFolderName));
                            if (newDir.Exists)
                                return newDir;
                            DirectoryInfo createdFolder = rootDir.CreateSubdirectory(newFolderName);
                            m_createdFolders.Add(createdFolder);
                            return createdFolder;
                        }
                        else
                            new FOGException(FOG.Common.Properties.Resources.CREATE_SUBFOLDER_ERROR_NEW_FOLDER_NAME_NOT_SPECIFIED);
                    }
                    else
                        new FOGException(FOG.Common.Properties.Resources.CREATE_SUBFOLDER_ERROR_ROOT_NOT_EXIST);
                }
                else
                    new FOGException(FOG.Common.Properties.Resources.CREATE_SUBFOLDER_ERROR_ROOT_NOT_SPECIFIED);
            }
            catch (Exception err)
            {
                new FOGException(String.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, Path.Combine(rootDir.FullName, newFolderName)), err, true);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Creates a folder from a full path and checks three points: a path DirectoryInfo rejects,
        /// a failing Create, and the folder being absent afterwards. Each failure returns null. An
        /// existing folder is returned without being recorded. Create also makes missing parent
        /// folders, but only this final folder is added to the undo list.
        /// </summary>
        public DirectoryInfo CreateFolder(String fullNewFolderName)
        {
            DirectoryInfo createdFolder = null;
            if (fullNewFolderName != null)
            {
                try
                {
                    createdFolder = new DirectoryInfo(fullNewFolderName);
                }
                catch (Exception err)
                {
                    new FOGException(String.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, fullNewFolderName), err, true);
                    return null;
                }
                if (createdFolder.Exists)
                {
                    return createdFolder;
                }
                try
                {
                    createdFolder.Create();
                }
                catch (Exception err)
                {
                    new FOGException(String.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, fullNewFolderName), err, true);
                    return null;
                }
                // A fresh DirectoryInfo reads the folder's state anew instead of reusing the one
                // read before Create, so the check below reflects the disk after creation.
                createdFolder = new DirectoryInfo(fullNewFolderName);
                if (createdFolder == null || createdFolder.Exists == false)
                {
                    new FOGException(String.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, fullNewFolderName), null, true);
                    return null;
                }
                m_createdFolders.Add(createdFolder);
                return createdFolder;
            }
            else
            {
                new FOGException(String.Format(FOG.Common.Properties.Resources.UNABLE_TO_CREATE_FOLDER, fullNewFolderName));
                return null;
            }
        }

        /// <summary>
        /// Assumes the .mxd sits in a project folder three levels below the city folder. Example:
        /// D:\Data\North\ModelCat\Sub\Proj\Proj.mxd gives Directory Proj, then Sub, ModelCat and
        /// North. A path too shallow to climb hits a null Parent, and the resulting exception is
        /// caught and returns null.
        /// </summary>
        public DirectoryInfo GetCityFolderFromFullPath(String fullMxdPath)
        {
            try
            {
                FileInfo mxdFile = new FileInfo(fullMxdPath);
                return mxdFile.Directory.Parent.Parent.Parent;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the folder above the .mxd's own folder. In the example above that is Sub, the
        /// same level CreateModelCatalogueFolder returns.
        /// </summary>
        public DirectoryInfo GetModelCatalogueFolderFromFullPath(String fullMxdPath)
        {
            try
            {
                FileInfo mxdFile = new FileInfo(fullMxdPath);
                return mxdFile.Directory.Parent;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the grandparent of fullPath; A\B\C gives A. Nothing is checked on disk, and a
        /// null or empty path returns null.
        /// </summary>
        public DirectoryInfo GetComputationCatalogueFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    DirectoryInfo projectSubFolder = new DirectoryInfo(fullPath);
                    return projectSubFolder.Parent.Parent;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Returns the direct parent of fullPath, one level below what
        /// GetComputationCatalogueFolderFromFullPath returns for the same path.
        /// </summary>
        public DirectoryInfo GetComputationSubCatalogueFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    DirectoryInfo projectSubFolder = new DirectoryInfo(fullPath);
                    return projectSubFolder.Parent;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Grandparent of fullPath, computed exactly as in
        /// GetComputationCatalogueFolderFromFullPath.
        /// </summary>
        public DirectoryInfo GetSiteCatalogueFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    DirectoryInfo projectSubFolder = new DirectoryInfo(fullPath);
                    return projectSubFolder.Parent.Parent;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Direct parent of fullPath, without any disk check.
        /// </summary>
        public DirectoryInfo GetSiteSubCatalogueFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    DirectoryInfo projectSubFolder = new DirectoryInfo(fullPath);
                    return projectSubFolder.Parent;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Only wraps the path. The folder may not exist; a null or empty path gives null.
        /// </summary>
        public DirectoryInfo GetSiteFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    return new DirectoryInfo(fullPath);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Only wraps the path, just like GetSiteFolderFromFullPath.
        /// </summary>
        public DirectoryInfo GetComputationFolderFromFullPath(String fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath) == false)
                {
                    return new DirectoryInfo(fullPath);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Lists the direct subfolders of rootPath and keeps those that contain model, site and
        /// computation catalogue folders. The names are matched as GetDirectories search patterns.
        /// Example: subfolders A (all three present) and B (no site catalogue) give [A]. An
        /// unreadable root and a root with no qualifying folder both return null, never an empty
        /// array.
        /// </summary>
        public DirectoryInfo[] GetAllCityFolders(String rootPath)
        {
            #region Return only folders that contain all base folders (ModelCat, SiteCat, and ResultCat)

            DirectoryInfo[] outCityFolders = null;
            DirectoryInfo rootFolder;
            try
            {
                rootFolder = new DirectoryInfo(rootPath);
                outCityFolders = rootFolder.GetDirectories();
            }
            catch (Exception)
            {
                return null;
            }
            List<DirectoryInfo> cityFolders = new List<DirectoryInfo>();
            for (int i = 0; i < outCityFolders.Length; i++)
            {
                if (this.GetSubFolders(outCityFolders[i], this.ConfigurationManager.ModelCatalogueFolderName) != null &&
                    this.GetSubFolders(outCityFolders[i], this.ConfigurationManager.SiteCatalogueFolderName) != null &&
                    this.GetSubFolders(outCityFolders[i], this.ConfigurationManager.ComputationCatalogueFolderName) != null)
                {
                    cityFolders.Add(outCityFolders[i]);
                }
            }
            // An empty result becomes null, so callers test only for null.
            if (cityFolders.Count > 0)
                return cityFolders.ToArray();

            #endregion
            return null;
        }
        

        /// <summary>
        /// Finds the model catalogue folder in the city folder and lists all its subfolders; the
        /// empty pattern means no filter. Returns null when the catalogue folder is missing or has
        /// no subfolders.
        /// </summary>
        public DirectoryInfo[] GetAllModelCatalogueFolders(DirectoryInfo cityDir)
        {
            DirectoryInfo[] dirs = this.GetSubFolders(cityDir, ConfigurationManager.ModelCatalogueFolderName);
            if (dirs != null && dirs.Length > 0)
            {
                return this.GetSubFolders(dirs[0], "");
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetAllModelCatalogueFolders, but for the site catalogue.
        /// </summary>
        public DirectoryInfo[] GetAllSiteCatalogueFolders(DirectoryInfo cityDir)
        {
            DirectoryInfo[] dirs = this.GetSubFolders(cityDir, ConfigurationManager.SiteCatalogueFolderName);
            if (dirs != null && dirs.Length > 0)
            {
                return this.GetSubFolders(dirs[0], "");
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetAllModelCatalogueFolders, but for the computation catalogue.
        /// </summary>
        public DirectoryInfo[] GetAllComputationCatalogueFolders(DirectoryInfo cityDir)
        {
            DirectoryInfo[] dirs = this.GetSubFolders(cityDir, ConfigurationManager.ComputationCatalogueFolderName);
            if (dirs != null && dirs.Length > 0)
            {
                return this.GetSubFolders(dirs[0], "");
            }
            return null;
        }

        /// <summary>
        /// A null or empty searchPattern lists all subfolders. Otherwise the pattern goes to
        /// GetDirectories, where * and ? act as wildcards. A null root, any exception and zero
        /// matches all return null, so a non-null result always has at least one element.
        /// </summary>
        public DirectoryInfo[] GetSubFolders(DirectoryInfo rootDir, string searchPattern)
        {
            DirectoryInfo[] subFolders = null;
            try
            {
                if (rootDir != null)
                {
                    if (string.IsNullOrEmpty(searchPattern))
                    {
                        subFolders = rootDir.GetDirectories();
                    }
                    else
                    {
                        subFolders = rootDir.GetDirectories(searchPattern);
                    }
                }
            }
            catch (Exception err)
            {
                return null;
            }
            if (subFolders != null && subFolders.Length > 0)
                return subFolders;
            return null;
        }
        /// <summary>
        /// A project folder counts as consistent when it holds a geodatabase folder under the main
        /// or alternative name, an .mxd named after the folder itself, and the metadata file.
        /// Example: folder D:\Work\Alpha needs D:\Work\Alpha\Alpha.mxd. A null or missing folder
        /// returns false.
        /// </summary>
        public bool IsFOGProjectConsistent(DirectoryInfo rootFolder)
        {
            DirectoryInfo[] mdbFolders = null;
            try
            {
                if (rootFolder != null && rootFolder.Exists)
                {
                    if (ConfigurationManager.GDBModelFolderName!= null)
                        mdbFolders = rootFolder.GetDirectories(ConfigurationManager.GDBModelFolderName);
                    // The alternative name is searched only when the main name matched nothing.
                    if (mdbFolders.Length == 0)
                        mdbFolders = rootFolder.GetDirectories(ConfigurationManager.GDBModelAlternatingFolderName);
                }
            }
            catch (Exception err)
            {
                return false;
            }
            if (mdbFolders != null && mdbFolders.Length > 0)
            {
                try
                {
                    FileInfo mxdFile = new FileInfo(Path.Combine(rootFolder.FullName, rootFolder.Name + ".mxd"));
                    FileInfo metaFile = new FileInfo(Path.Combine(rootFolder.FullName, ConfigurationManager.MetadataXmlFileName));
                    return mxdFile.Exists && metaFile.Exists;
                }
                catch (Exception err)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Starts from the .mxd and treats its folder as the project folder. Unlike the other
        /// overload, it does not compare the file name with the folder name. Each geodatabase name
        /// is skipped when it is null, and the metadata file must exist too.
        /// </summary>
        public bool IsFOGProjectConsistent(String mxdFilePath)
        {
            try
            {
                FileInfo mxdFile = new FileInfo(mxdFilePath);
                if (mxdFile.Exists)
                {
                    DirectoryInfo rootFolder = mxdFile.Directory;
                    if ((ConfigurationManager.GDBModelFolderName != null && rootFolder.GetDirectories(ConfigurationManager.GDBModelFolderName).Length > 0) ||
                        (ConfigurationManager.GDBModelAlternatingFolderName != null && rootFolder.GetDirectories(ConfigurationManager.GDBModelAlternatingFolderName).Length > 0))
                    {
                        return File.Exists(Path.Combine(rootFolder.FullName, ConfigurationManager.MetadataXmlFileName));
                    }
                }
            }
            catch (Exception err)
            {
            }
            return false;
        }

        /// <summary>
        /// Checks the layout CreateSiteFolder builds: optional, raster and urban subfolders must
        /// all exist. Inside the first urban match, the GDB site folder must exist under its main
        /// or alternative name. Any exception counts as inconsistent.
        /// </summary>
        public bool IsSiteFolderConsistent(DirectoryInfo rootFolder)
        {
            DirectoryInfo[] optionalFolders = null;
            DirectoryInfo[] rasterFolders = null;
            DirectoryInfo[] urbanFolders = null;
            try
            {
                if (rootFolder == null || rootFolder.Exists == false)
                    return false;
                optionalFolders = rootFolder.GetDirectories(ConfigurationManager.DefaultOptionalFolderName);
                rasterFolders = rootFolder.GetDirectories(ConfigurationManager.DefaultRasterFolderName);
                urbanFolders = rootFolder.GetDirectories(ConfigurationManager.DefaultUrbanFolderName);
                if (optionalFolders.Length == 0 || rasterFolders.Length == 0 || urbanFolders.Length == 0)
                    return false;
                DirectoryInfo[] siteDataShapefiles = urbanFolders[0].GetDirectories(ConfigurationManager.GDBSiteFolderName);
                if (siteDataShapefiles.Length == 0)
                {
                    siteDataShapefiles = urbanFolders[0].GetDirectories(ConfigurationManager.GDBSiteAlternatingFolderName);
                }
                if (siteDataShapefiles.Length == 0)
                    return false;
                return true;
            }
            catch (Exception err)
            {
            }
            return false;
        }

        /// <summary>
        /// A computation folder only has to exist; no subfolders or files are checked.
        /// </summary>
        public bool IsComputationFolderConsistent(DirectoryInfo rootFolder)
        {
            if (rootFolder == null || rootFolder.Exists == false)
                return false;
            return true;
        }

        /// <summary>
        /// Deletes the recorded folders newest first, recursively with their contents. A folder
        /// that fails to delete is skipped and the loop goes on. The list is cleared afterwards in
        /// every case, so a second call does nothing.
        /// </summary>
        public void UndoDirectoryCreation()
        {
            for (var i = m_createdFolders.Count - 1; i >= 0; i--)
            {
                try {
                    m_createdFolders[i].Delete(true);
                }
                catch (Exception err)
                {
                }
            }
            m_createdFolders.Clear();
        }

        /// <summary>
        /// Keeps the created folders on disk and only stops tracking them, so a later undo will not
        /// delete them.
        /// </summary>
        public void AcceptDirectoryCreation()
        {
            m_createdFolders.Clear();
        }
    }
}
