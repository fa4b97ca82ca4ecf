using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Base <see cref="IFogProjectDataImporter"/> class
    /// </summary>
    public abstract class FogProjectDataImporter : IFogProjectDataImporter
    {
        #region Methods

        /// <summary>
        /// Shows data import ui
        /// </summary>
        public abstract void ShowDataTransferDialog();

        /// <summary>
        /// Granularly validates import workspace before import
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="progressBar"></param>
        /// <returns>Validation result</returns>
        public abstract IFogDatabasePreImportValidationResult PreValidateImport(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar);

        /// <summary>
        /// Imports data to structure described in parameters
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="progressBar"></param>
        /// <returns>Import extents</returns>
        public abstract IEnvelope ImportData(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar);

        /// <summary>
        /// Copies the terrain raster into the project's raster folder under the raster name of the metadata
        /// </summary>
        public virtual void ImportTerrainDataset(ESRI.ArcGIS.Geodatabase.IRasterDataset sourceDataset, IFogProgressBar progressBar)
        {
            var copier = new RasterCopier
            {
                RasterDataset = sourceDataset,
                ProgressBar = progressBar,
                TargetRasterWorkspacePath = Project.GetRasterLocationPath(),
                TargetRasterName = Project.Metadata.RasterDatasetName
            };
            copier.Copy();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets current fog project instance
        /// </summary>
        public IFogProject Project { get; set; }

        /// <summary>
        /// Gets <see cref="IFogStructure"/> from currently used <see cref="Project"/>
        /// </summary>
        protected IFogStructure Structure
        {
            // Throws if Project has not been set before Structure is used.
            get { return Project.Structure; }
        }

        /// <summary>
        /// Gets or sets structure names available for import
        /// </summary>
        public IEnumerable<string> StructureNames { get; set; }

        /// <summary>
        /// Gets or sets site names available for import
        /// </summary>
        public IEnumerable<string> SiteNames { get; set; }

        /// <summary>
        /// Gets or sets names of aux. tables available for import when supported import option is batch import
        /// </summary>
        public IEnumerable<string> AuxiliaryTableImportNames { get; set; }

        /// <summary>
        /// Gets or sets warnings occurred during import
        /// </summary>
        public IList<string> Warnings { get; protected set; }

        #endregion

        #region Utils

        /// <summary>
        /// Zoom focus map to custom map extent
        /// </summary>
        /// <param name="importExtent"></param>
        protected void ZoomToImportExtent(IEnvelope importExtent)
        {
            // A new application context is built on each call from the project's configured
            // application.
            var applicationContext = new ApplicationContext(Project.ConfigurationManager.Application);
            // Projects the envelope in place, so the caller's envelope is changed to the focus
            // map's spatial reference.
            GeometryUtils.Project(importExtent, applicationContext.FocusMap.SpatialReference);
            // The Greatest behavior is passed so the map extent is set to cover the whole import
            // extent.
            applicationContext.DefaultMapContext.SetMapExtent(importExtent, ExtentSetBehavior.Greatest);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new <see cref="FogProjectDataImporter"/>. 
        /// </summary>
        protected FogProjectDataImporter()
        {
        }           

        #endregion
    }
}
