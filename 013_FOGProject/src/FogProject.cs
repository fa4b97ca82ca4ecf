/*
 * An abstract project base that ties one map document and its folder to a loaded model structure,
 * its settings and a demo-usage check. Init must run first: it stores the configuration manager
 * and metadata and resolves the document and folder paths. LoadProject then builds and initializes
 * the structure once. The close methods store settings and tear the structure down, which resets
 * the shared m_initialized flag and m_structure field. DeleteProject closes with a silent save,
 * then removes the model geodatabase and the whole project folder, mapping each failure to a
 * project-management exception.
 */
#region Using Directives

#region System.XXX

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

#endregion

#region ESRI ArcObjects

using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;

#endregion

#region FOG - Interfaces / Common

using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using ApplicationContext = FOG.Common.ApplicationContext;

#endregion

#region FOGProject

using FOG.Project.ProjectManagement;
using FOG.Project.Settings.Manager;
using FOG.Project.Structure;
using Properties = FOG.Common.Properties;

#endregion

#endregion

namespace FOG.Project
{
    public abstract class FogProject : IFogProject, IFogProjectLicense, IFogProjectInitialize
    {
        private const string ARCMAP_SAVE_COMMAND_GUID = "{119591DB-0255-11D2-8D20-080009EE4E51}";
        private const int DOCUMENT_COMMAND_CATEGORY = 3;

        /// <summary>
        /// True only after InitializeNewlyCreatedProjectInstance finished without throwing, and
        /// false again once CloseProjectNoSave completes; LoadProject and every close path test it
        /// to make repeated calls no-ops.
        /// </summary>
        protected bool m_initialized;

        /// <summary>
        /// Null until LoadProject and again after closing, so Structure and everything that reads
        /// it only yield a structure while the project is loaded.
        /// </summary>
        protected IFogStructure m_structure;
        protected IFogProjectDataImporter m_dataTransferer;
        /// <summary>
        /// Filled lazily by the GuiConfiguration getter on first read and reused afterwards.
        /// </summary>
        protected IFogProjectGuiConfiguration m_guiConfiguration;
        /// <summary>
        /// Stays null until loading succeeds, so GetDemoModeUsage reports Undefined for a project
        /// that was never loaded.
        /// </summary>
        protected IDemoModeCondition m_demoModeCondition;

        #region abstract (must be implemented by project user)

        protected abstract ILongitudalProfileDialogCommandsFactory CreateLongitudinalProfileDialogCommandFactory();

        #endregion

        #region abstract (have default implementation so they don't have to be implemented)

        public abstract int DatabaseVersion { get; }
        public abstract void UpdateProjectUiCulture();
        public abstract void Edit(IFogProjectRepository projectRepository);
        public abstract string EncodeLongitudinalSectionPath(List<string> elementNames);
        public abstract List<string> DecodeLongitidinalSectionPathString(string encodedPath);

        public abstract IFogProjectDataImporter DataTransferer { get; }

        #endregion

        #region abstract protected/protected internal

        protected abstract FogStructure CreateStructure();
        protected abstract FogProjectContentCutter CreateProjectCutter();
        #endregion

        /// <summary>
        /// Starts the path properties as empty strings rather than null, so Equals and the error
        /// messages that embed ProjectPath or MxdFilePath work before Init or when the document
        /// file is missing.
        /// </summary>
        protected FogProject()
        {
            ProjectType = ProjectTypes.Unknown;
            MxdFilePath = string.Empty;
            ProjectPath = string.Empty;

            DockableWindowImplementations = new Dockables.DockableWindowImplementationRegistry();
        }

        #region IFogProject implementation

        /// <summary>
        /// The document path must not be null, because a FileInfo is built from it before the
        /// existence check.
        /// </summary>
        public void Init(IFogConfigurationManager configManager, string mxdFilePath, IFogProjectMetadata metadata)
        {
            if(metadata == null)
            {
                throw new ArgumentNullException("metadata");
            }

            ConfigurationManager = configManager;

            FileInfo mxdFile = new FileInfo(mxdFilePath);
            FileSystemContext fileSystemContext = FileSystemContext.Default;

            // When the file does not exist, MxdFilePath and ProjectPath keep their previous
            // values, which are the empty strings from the constructor on a fresh instance.
            if (fileSystemContext.FileExists(mxdFilePath))
            {
                MxdFilePath = mxdFile.FullName;
                // The project folder is the document's directory; DeleteProjectDirectory later
                // deletes this folder recursively.
                ProjectPath = mxdFile.Directory.FullName;
            }

            Metadata = metadata;
        }

        public IFogConfigurationManager ConfigurationManager { get; private set; }

        public IFogProjectFactory Factory { get; set; }

        public IFogSettingsManager SettingsManager { get; private set; }

        public ILongitudalProfileDialogCommandsFactory LongitudalProfileDialogCommandsFactory { get; private set; }

        protected virtual IFogSettingsManager CreateProjectSpecificSettingsManager()
        {
            return new FogSettingManager(this);
        }

        public IFogProjectMetadata Metadata { get; private set; }

        public string MxdFilePath { get; private set; }

        public string GetRasterLocationPath()
        {
            // A null workspace path becomes empty, and trailing separators of either kind are
            // removed, so "D:\gis\rasters\" and "D:\gis\rasters/" both give "D:\gis\rasters".
            return (Metadata.RasterDatasetWorkspacePath ?? string.Empty).TrimEnd('\\', '/');
        }

        public virtual string DemoLicenseMessage
        {
            get { return Properties.Resources.DEMO_VERSION; }
        }

        public string ProjectPath { get; private set; }

        public IWin32Window OwnerHWnd
        {
            // Reads Structure.Application, so it needs a loaded project.
            get { return CommonUtils.GetWin32ApplicationWnd(Structure.Application.hWnd); }
        }

        public ProjectTypes ProjectType { get; protected set; }

        /// <summary>
        /// Schema-lock and data-inconsistency exceptions pass through unchanged so callers can
        /// react to them specifically; any other failure is wrapped. Because m_initialized is set
        /// only after success, a failed load leaves the flag false, and the next call rebuilds
        /// everything from a new structure.
        /// </summary>
        public void LoadProject()
        {
            try
            {
                if(m_initialized)
                {
                    return;
                }

                InitializeNewlyCreatedProjectInstance();

                m_initialized = true;
            }
            catch(FogSchemaLockException)
            {
                throw;
            }
            catch (FogDataInconsistencyException)
            {
                throw;
            }
            catch(Exception ex)
            {
                throw new Exception("Can't load project", ex);
            }
        }
      
        /// <summary>
        /// The distance spatial reference is assigned after the structure's basic Init but before
        /// InitializeNewlyCreatedStructure, so the second initialization stage already sees it. The
        /// demo condition is created last because it captures the now-populated Structure.
        /// </summary>
        private void InitializeNewlyCreatedProjectInstance()
        {
            m_structure = CreateStructure();
            ((IFogStructureInitialize)m_structure).Init();

            SettingsManager = CreateProjectSpecificSettingsManager();
            SettingsManager.Load();

            #region initalize LongitudalProfileDialogCommandsFactory

            LongitudalProfileDialogCommandsFactory = CreateLongitudinalProfileDialogCommandFactory();
                                          
            #endregion

            #region use SpatialReference in project metadata as distance SpatialReference in structure

            ISpatialReference spatialReference = Metadata.DistanceSpatialReference;
            // Without a spatial reference in the metadata, the structure keeps whatever
            // calculation spatial reference its own initialization set.
            if(spatialReference != null)
            {
                m_structure.CalculationSpatialReference = spatialReference;
            }

            #endregion

            try
            {
                ((IFogStructureInitialize)m_structure).InitializeNewlyCreatedStructure();
            }
            catch (Exception ex)
            {
                throw new Exception("Can't initialize structure", ex);
            }

            SetDemoModeCondition();
        }

        /// <summary>
        /// Subclasses may override this to install a different demo-mode check; the default binds
        /// the check to the structure loaded just before.
        /// </summary>
        protected virtual void SetDemoModeCondition()
        {
            m_demoModeCondition = new DemoModeCondition
            {
                Structure = Structure
            };
        }

        /// <summary>
        /// Demo limit: if any element has more than MAX_ROWS_PER_ELEMENT rows (e.g. 101), the usage
        /// is Forbidden. Any error while counting yields Undefined instead of throwing.
        /// </summary>
        private class DemoModeCondition : IDemoModeCondition
        {
            private const int MAX_ROWS_PER_ELEMENT = 100;

            public IFogStructure Structure { get; set; }

            #region IDemoModeCondition Member
            public DemoModeUsage Check()
            {
                try
                {
                    // An empty element list makes Any return false, which gives Full; an element
                    // with exactly 100 rows still gives Full.
                    if (Structure.Elements.Any(element => element.RowCount > MAX_ROWS_PER_ELEMENT))
                    {
                        return DemoModeUsage.Forbidden;
                    }

                    return DemoModeUsage.Full;
                }
                catch
                {
                    return DemoModeUsage.Undefined;
                }
            }
            #endregion
        }
        /// <summary>
        /// ignoreEditor skips the interactive save. SaveProjectWithUi reports its own errors in a
        /// message box instead of throwing, so the no-save close still runs after a failed save.
        /// Management exceptions pass through, and anything else is wrapped with the project folder
        /// in the message.
        /// </summary>
        private void CloseProject(bool ignoreEditor)
        {
            try
            {
                if(!m_initialized) { return; }

                if(!ignoreEditor)
                {
                    SaveProjectWithUi();
                }

                CloseProjectNoSave();
            }
            catch(FogProjectManagementException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new FogProjectManagementException(Properties.Resources.PROJECT_CANT_CLOSE + string.Format(" '{0}'", ProjectPath), ex);
            }
        }

        public void CloseProject()
        {
            CloseProject(false);
        }

        public void CloseProjectIgnoreEditor()
        {
            CloseProject(true);
        }

        /// <summary>
        /// Used by DeleteProject: it saves without asking the user. Because SaveProject swallows
        /// every exception, a failed save never prevents the close.
        /// </summary>
        private void CloseProjectAutoSave()
        {
            try
            {
                if(!m_initialized) { return; }

                SaveProject();

                CloseProjectNoSave();
            }
            catch(FogProjectManagementException)
            {
                throw;
            }
            catch(Exception ex)
            {
                throw new FogProjectManagementException(
                    Properties.Resources.PROJECT_CANT_CLOSE + string.Format(" '{0}'", ProjectPath), ex);
            }
        }
        /// <summary>
        /// Settings are stored before the structure is destroyed, and the result manager is
        /// terminated before Destroy. If any step throws, m_initialized stays true and the
        /// structure reference is not cleared.
        /// </summary>
        private void CloseProjectNoSave()
        {
            try
            {
                if(!m_initialized) { return; }        

                SettingsManager.Store();
                SettingsManager = null;

                m_structure.Simulation.ResultManager.Terminate();

                m_structure.Destroy();
               
                m_structure = null;

                m_initialized = false;

                // Collecting, waiting for finalizers and collecting again also frees objects that
                // only became unreachable once their finalizers ran.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            catch (Exception ex)
            {
                throw new FogProjectManagementException(
                        Properties.Resources.PROJECT_CANT_CLOSE + string.Format(" '{0}'", ProjectPath), ex);
            }
        }

        public void CloseAllWindows(UID[] exceptDockables)
        {
            // Iterates backwards because closing a form removes it from Application.OpenForms and
            // would shift the indices of later forms. Forms marking themselves as IProtectedWindow
            // are only hidden, never closed.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form form = Application.OpenForms[i];
                if(form is IProtectedWindow)
                {
                    form.Visible = false;
                }
                else
                {
                    form.Close();
                }
            }
                       
            if(Structure != null)
            {
                try
                {
                    IDockableWindowManager dockableWindowManager = (IDockableWindowManager) Structure.Application;
                    // Dockable windows are discovered by reflection: every exported type in a
                    // loaded assembly whose name starts with "FOG" and that implements
                    // IDockableWindowDef is treated as a window definition, keyed by its type
                    // GUID.
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (assembly.GetName().Name.StartsWith("FOG"))
                        {
                            foreach (Type type in assembly.GetExportedTypes())
                            {
                                if (type.GetInterface(typeof (IDockableWindowDef).FullName) != null)
                                {
                                    try
                                    {
                                        // The "B" format gives the braced GUID form, such as
                                        // {00000000-0000-0000-0000-000000000000}, which is the
                                        // string form put into the UID here.
                                        UID dockableWindowGuid = new UID()
                                        {
                                            Value = type.GUID.ToString("B")
                                        };

                                        // Windows listed in exceptDockables are skipped. A null
                                        // array hides every found window that is visible.
                                        if(exceptDockables != null && Array.Exists(exceptDockables, uid => uid.Compare(dockableWindowGuid)))
                                        {
                                            continue;
                                        }

                                        IDockableWindow dockableWindow = dockableWindowManager.GetDockableWindow(dockableWindowGuid);
                                        if(dockableWindow != null)
                                        {
                                           if(dockableWindow.IsVisible())
                                           {
                                               dockableWindow.Show(false);
                                           }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        //ignore errors
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //ignore errors
                }
                
            }
        }


        /// <summary>
        /// Virtual so a project type can supply its own configuration; the default is created once
        /// with this project and then cached.
        /// </summary>
        public virtual IFogProjectGuiConfiguration GuiConfiguration
        {
            get
            {
                if (m_guiConfiguration == null)
                {
                    m_guiConfiguration = new BaseProjectGuiConfiguration(this);
                }

                return m_guiConfiguration;
            }
        }

        /// <summary>
        /// Returns null when the configuration manager gives no path or an empty path for the
        /// template.
        /// </summary>
        protected DirectoryInfo GetSourceSiteTemplatePath(IFogProjectTemplateName templateName)
        {
            string siteTemplatePath = ConfigurationManager.GetSiteTemplateGdbPath(templateName);

            if (!string.IsNullOrEmpty(siteTemplatePath))
            {
                return new DirectoryInfo(siteTemplatePath);
            }

            return null;
        }

        /// <summary>
        /// Holds the enum default until CheckIfProjectRelativeAge runs.
        /// </summary>
        public EProjectDatabaseAge RelativeAge { get; private set; }

        public IDockableWindowImplementations DockableWindowImplementations { get; private set; }

        /// <summary>
        /// Returns a new empty array on each read; subclasses override it to name folders that
        /// should be copied along.
        /// </summary>
        public virtual string[] SubdirectoryNamesToCopy { get { return new string[]{}; } }

        /// <summary>
        /// The default null means no GUI factor applies to any field; subclasses may return a value
        /// per element and field index.
        /// </summary>
        public virtual double? GetGuiFactorForField(IFogElement element, int esriFieldIndex)
        {
            return null;
        }

        #endregion

        #region IFogProjectInitialize

        /// <summary>
        /// Does nothing unless the editor is currently editing. It first stops editing on the
        /// structure's workspace, then runs the document save command only when this project's
        /// document is the current one, so another open document is never saved. Every exception is
        /// swallowed.
        /// </summary>
        private void SaveProject()
        {
            try
            {
                ApplicationContext systemEnv = new ApplicationContext(ConfigurationManager.Application);

                FogEditorContext editorEnv = new FogEditorContext(systemEnv.Editor);

                if (!editorEnv.IsInEditState) return;

                if ((Structure != null) && systemEnv.IsWorkspaceInEditState(Structure.Workspace))
                {
                    systemEnv.StopEditing(Structure.Workspace, true);
                }

                if (MxdFilePath == ConfigurationManager.CurrentMxdFile)
                {
                    // The command is looked up by its GUID string and command category, and it is
                    // skipped when no matching command item exists.
                    ICommandItem saveCommandItem = systemEnv.GetCommandItem(ARCMAP_SAVE_COMMAND_GUID, DOCUMENT_COMMAND_CATEGORY);

                    if (saveCommandItem != null)
                    {
                        saveCommandItem.Execute();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows an error message to the user instead of throwing, which lets CloseProject continue
        /// to the no-save close.
        /// </summary>
        private void SaveProjectWithUi()
        {
            ApplicationContext systemEnv = new ApplicationContext(ConfigurationManager.Application);

            try
            {
                FogEditorContext editorEnv = new FogEditorContext(systemEnv.Editor);

                if (!editorEnv.IsInEditState) return;

                editorEnv.SaveWithUi(systemEnv.ApplicationWnd);
            }
            catch (Exception ex)
            {
                systemEnv.ShowUnknownErrorMessage(ex);
            }
        }

        #endregion

        #region IFogProjectRemovable

        /// <summary>
        /// Closes the project first so the structure is destroyed before the model geodatabase and
        /// folder are deleted. IO, security and warning failures become warnings that carry the
        /// original message text. Management exceptions pass through, and anything else is wrapped.
        /// The finally block releases the opened workspace and forces a collection even when
        /// deletion failed.
        /// </summary>
        public void DeleteProject()
        {
            IWorkspace fogWorkspace = null;

            try
            {
                CloseProjectAutoSave();

                #region delete model database

                string modelDatabasePath = FogProjectFileStructureHelper.GetModelDatabasePath(this);

                // When the model database folder is absent, the geodatabase step is skipped and
                // only the project folder is deleted.
                if (Directory.Exists(modelDatabasePath))
                {
                    fogWorkspace = GdbUtils.OpenWorkspaceFromFile(modelDatabasePath, WorkspaceType.RelationalDataBase);

                    IDataset workspaceDataset = (IDataset)fogWorkspace;

                    if(workspaceDataset != null && workspaceDataset.CanDelete())
                    {
                        GdbUtils.DeleteWorkspace(fogWorkspace);
                    }
                    else
                    {
                        // This warning is caught by the warning handler below and rethrown with
                        // the "can't delete" prefix and the document path.
                        throw new FogProjectManagementWarningException(Properties.Resources.CAN_T_DELETE_PROJECT_GEODATABASE);
                    }
                }

                #endregion

                #region delete whole project directory

                DeleteProjectDirectory();

                #endregion

            }
            catch (IOException ex) // the directory, file or volume is write protected.
            {
                throw new FogProjectManagementWarningException(
                    Properties.Resources.PROJECT_CANT_DELETE + string.Format(" '{0}'", MxdFilePath) + Environment.NewLine + ex.Message);
            }
            catch (System.Security.SecurityException ex)
            {
                throw new FogProjectManagementWarningException(
                    Properties.Resources.PROJECT_CANT_DELETE + string.Format(" '{0}'", MxdFilePath) + Environment.NewLine +  ex.Message);
            }
            catch (FogProjectManagementWarningException ex)
            {
                throw new FogProjectManagementWarningException(
                    Properties.Resources.PROJECT_CANT_DELETE + string.Format(" '{0}'", MxdFilePath) + Environment.NewLine + ex.Message);
            }
            catch (FogProjectManagementException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new FogProjectManagementException(
                    Properties.Resources.PROJECT_CANT_DELETE + string.Format(" '{0}'", MxdFilePath), ex);
            }
            finally
            {
                CommonUtils.ReleaseComObject(fogWorkspace);

                GC.Collect();
            }
        }

        /// <summary>
        /// When the direct recursive delete fails, a second attempt goes through the catalog object
        /// for the folder: its cached objects are released, it is refreshed, and it is deleted as a
        /// dataset. Any check in that fallback that cannot proceed rethrows the original exception
        /// with its stack intact.
        /// </summary>
        private void DeleteProjectDirectory()
        {
            try
            {
                FileSystemContext.Default.DeleteDirectoryUnsafe(ProjectPath, true);
            }
            catch(Exception)
            {
                // Directory.GetFiles counts only files directly in the folder. For example, a
                // folder left holding just an empty subfolder takes the fallback path, while one
                // still containing a file rethrows.
                if (Directory.Exists(ProjectPath) && Directory.GetFiles(ProjectPath).Length != 0)
                {
                    throw;
                }
                else
                {
                    GPUtilitiesClass gpUtilites = new GPUtilitiesClass();

                    IGxObject projectDirGxObject = gpUtilites.GetGxObjectFromLocation(ProjectPath) as IGxObject;

                    if(projectDirGxObject == null)
                    {
                        throw;
                    }

                    ((IGxCachedObjects)projectDirGxObject).ReleaseCachedObjects();
                    projectDirGxObject.Refresh();

                    if (((IGxObjectEdit)projectDirGxObject).CanDelete())
                    {
                        IDataset projectDir = gpUtilites.OpenDatasetFromLocation(ProjectPath);

                        if (projectDir == null)
                        {
                            throw;
                        }

                        projectDir.Delete();
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        #endregion

        #region IFogProjectAccessable Members

        public IFogStructure Structure
        {
            get { return m_structure; }
        }

        #endregion

        #region IEquatable<T> implementation

        public bool Equals(IFogProject project)
        {
            // Compares document paths ordinally and ignoring case, so "D:\Proj\A.mxd" equals
            // "d:\proj\a.mxd"; two projects whose paths are both empty also compare equal.
            return project != null && string.Compare(project.MxdFilePath, MxdFilePath, StringComparison.OrdinalIgnoreCase) == 0;
        }

        #endregion

        #region Overrides of Object

        public override string ToString()
        {
            return Metadata.Description;
        }

        #endregion

        /// <summary>
        /// Needs Init to have run, since the check reads both ConfigurationManager and Metadata.
        /// </summary>
        public void CheckIfProjectRelativeAge()
        {
            RelativeAge = IsProjectIncompatibleWithApplication();
        }

        private EProjectDatabaseAge IsProjectIncompatibleWithApplication()
        {
            // With strict validation turned off, every project counts as Fitting whatever its
            // stored version.
            if (!ConfigurationManager.Extension.FogApplication.Version.IsStrictProjectVersionValidation)
            {
                return EProjectDatabaseAge.Fitting;
            }

            int? projectVersion = Metadata.ProjectDatabaseVersion;

            // A project without a recorded database version is treated as too old.
            if (!projectVersion.HasValue)
            {
                return EProjectDatabaseAge.TooOld;
            }

            // Example: with DatabaseVersion 5, a project version of 6 gives NewerThanThisFogVersion,
            // 5 gives Fitting, 4 gives TooOld.
            if (projectVersion > DatabaseVersion)
            {
                return EProjectDatabaseAge.NewerThanThisFogVersion;
            }

            if (projectVersion == DatabaseVersion)
            {
                return EProjectDatabaseAge.Fitting;
            }

            return EProjectDatabaseAge.TooOld;
        }

        public void CutTo(IFogProject other, CutProjectOptions options)
        {
            // A new cutter is created for every call, so no cutting state is kept between calls.
            CreateProjectCutter().CutTo(other, options);
        }

        /// <summary>
        /// Virtual so project types can change the rule; before a successful load there is no
        /// condition, and the result is Undefined.
        /// </summary>
        public virtual DemoModeUsage GetDemoModeUsage()
        {
            if (m_demoModeCondition == null)
            {
                return DemoModeUsage.Undefined;
            }

            return m_demoModeCondition.Check();
        }

        /// <summary>
        /// Empty hook that subclasses override to act just before the project becomes the current
        /// one.
        /// </summary>
        public virtual void OnBeforeAssignedAsCurrent()
        {
        }
    }
}
