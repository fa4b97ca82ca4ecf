using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Report containing errors which occurred during import tha data from an external db,
    /// as well as the data extent of generated features.
    /// </summary>
    public class FogDatabaseImportResult
    {
        #region Properties

        /// <summary>
        ///  Gets the errors that occurred during data import. 
        /// </summary>
        public List<string> Warnings { get; private set; }

        /// <summary>
        /// Gets or sets the extent of the imported data.
        /// </summary>
        public IEnvelope ImportExtent { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Adds extent of the feature layer to the total extents of the imported data.
        /// </summary>
        /// <param name="fogElement">FOG element.</param>
        public void AppendElementExtentToTotalImport(IFogElement fogElement)
        {
            // Elements without a feature class add nothing to the extent.
            if (fogElement.ESRIFeatureClass == null) return;           
            IEnvelope newImportExtent = GdbUtils.GetCommonEnvelope(fogElement.ESRIFeatureClass);
            if (newImportExtent == null) return;
            // The first extent is copied so that the later Union does not alter the envelope
            // returned by GdbUtils, which is released below.
            if (ImportExtent == null)
                ImportExtent = GeometryUtils.CreateCopy(newImportExtent);
            else
            {
                // Each extent is projected into the spatial reference of the first one before the
                // union, so the total extent stays in a single coordinate system.
                GeometryUtils.Project<IEnvelope>(newImportExtent, ImportExtent.SpatialReference);
                ImportExtent.Union(newImportExtent);
            }
            // Released after the union because its coordinates have already been merged into
            // ImportExtent.
            CommonUtils.ReleaseComObject(newImportExtent);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new <see cref="FogDatabaseImportResult"/>.
        /// </summary>
        public FogDatabaseImportResult()
        {
            Warnings = new List<string>();                   
        }

        #endregion

        
    }
}
