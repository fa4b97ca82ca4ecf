/*
 * Copies a chosen raster dataset into the project's terrain folder after a chain of guards and
 * confirmations. The constructor keeps the importer, project, application context and owner
 * window. Start then runs in order: it rejects a source already in the terrain folder, offers
 * project editing when the folder is missing, and offers a full wipe when the folder is not empty.
 * Last, it calls the importer's terrain import with a status-bar progress bar. Validation failures
 * appear as warnings and other exceptions as error dialogs, both caught inside Start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// TerrainImportWorkflow
    /// </summary>
    internal class TerrainImportWorkflow
    {
        #region Fields

        private readonly IFogProjectDataImporter m_importer;

        private readonly IFogProject m_project;

        private readonly FOG.Common.ApplicationContext m_appContext;

        private readonly IWin32Window m_ownerWindow;

        #endregion

        #region Init/Free
        /// <summary>
        /// Throws ArgumentNullException for a null importer, project or owner window. The
        /// application context and source dataset are stored unchecked, and a null source makes
        /// Start return without doing anything.
        /// </summary>
        public TerrainImportWorkflow(IFogProjectDataImporter importer, IFogProject project, IRasterDataset sourceDataset,
            FOG.Common.ApplicationContext appContext, IWin32Window ownerWindow)
        {
            if (importer == null)
            {
                throw new ArgumentNullException("importer");
            }
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            if (ownerWindow == null)
            {
                throw new ArgumentNullException("ownerWindow");
            }

            this.m_importer = importer;
            this.m_project = project;
            this.m_appContext = appContext;
            this.m_ownerWindow = ownerWindow;

            this.SourceDataset = sourceDataset;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get/Set(private) source raster dataset
        /// </summary>
        public IRasterDataset SourceDataset
        {
            get;
            private set;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Make Import
        /// </summary>
        public void Start()
        {
            try
            {
                IRasterDataset sourceDataset = this.SourceDataset;
                if (sourceDataset == null)
                {
                    return;
                }

                var rasterDatasetPath = ((IDataset)sourceDataset).Workspace.PathName.TrimEnd(new char[] { '\\', '/' });
                var projectRasterDatasetsPath = m_project.GetRasterLocationPath();

                // Both paths lose trailing slashes and are compared ignoring case, so
                // C:\Proj\Terrain\ and c:\proj\terrain count as the same folder. A null project
                // path is compared as an empty string.
                if (rasterDatasetPath.Equals((projectRasterDatasetsPath ?? string.Empty).TrimEnd(new char[] { '\\', '/' }), StringComparison.OrdinalIgnoreCase))
                {
                    CommonUtils.ShowWarningMessage(m_ownerWindow, Common.Properties.Resources.TERRAIN_IS_ALREADY_IN_TERRAIN_FOLDER);
                    return;
                }

                // A missing folder lets the user edit the project settings. The path is then read
                // again, because the edit may have changed it.
                if (FileSystemContext.Default.DirectoryExists(projectRasterDatasetsPath) == false)
                {
                    if (CommonUtils.ShowYesNoQuestion(m_ownerWindow, Common.Properties.Resources.MESSAGE_TERRAIN_FOLDER_IS_NOT_SET_QUESTION_TO_SET) != DialogResult.Yes)
                    {
                        return;
                    }

                    this.m_project.ConfigurationManager.Extension.ProjectRepository.EditProject();
                    projectRasterDatasetsPath = m_project.GetRasterLocationPath();
                }

                // An empty path at this point means the terrain folder is still unset, so the
                // import stops with a warning.
                if (String.IsNullOrEmpty(projectRasterDatasetsPath))
                {
                    CommonUtils.ShowWarningMessage(m_ownerWindow,FOG.Common.Properties.Resources.SITE_DATA_HAS_NOT_BEEN_CREATED);
                    return;
                }

                // Any file in the folder or its subfolders counts. The user must agree before
                // everything there is deleted.
                if (FileSystemContext.Default.GetFilesFromDirectory(projectRasterDatasetsPath, "*.*", System.IO.SearchOption.AllDirectories).Length > 0)
                {
                    if (CommonUtils.ShowYesNoQuestion(m_ownerWindow,string.Format (Common.Properties.Resources.TERRAIN_FOLDER_IS_NOT_EMPTY,projectRasterDatasetsPath)) != DialogResult.Yes)
                    {
                        return;
                    }

                    DeleteAllFromRasterDirectory(projectRasterDatasetsPath);
                }

                // The progress bar drives the application's status bar and is disposed as soon as
                // the import returns or throws.
                using (IFogProgressBar progress = new ArcMapStatusBarProgressBar(m_appContext.Application.StatusBar))
                {
                    this.m_importer.ImportTerrainDataset(sourceDataset, progress);
                }
            }
            catch (FogValidationException ex)
            {
                // Validation failures show only their message as a warning, while the general
                // handler below shows the full exception text as an error.
                CommonUtils.ShowWarningMessage(m_ownerWindow,ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(m_ownerWindow,ex.ToString());
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Removes raster datasets through the geodatabase where they allow deletion. It then
        /// deletes the whole directory tree recursively and recreates it empty, so the path still
        /// exists for the import.
        /// </summary>
        private void DeleteAllFromRasterDirectory(string path)
        {
            // ToArray reads every dataset before any is deleted, so the loop runs over a fixed
            // list while datasets are removed.
            IRasterDataset[] datasets = new FogRasterDatasetIterator().ReadRasterDatasets(path).ToArray();
            foreach (IRasterDataset ds in datasets)
            {
                IDataset idset = (IDataset)ds;

                if (idset.CanDelete())
                {
                    idset.Delete();
                }
            }

            FileSystemContext.Default.DeleteDirectory(path, true);
            FileSystemContext.Default.CreateDirectory(path);
        }
        #endregion
    }
}
