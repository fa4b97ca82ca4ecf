using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Parameters used while importing database
    /// </summary>
    public class FogProjectDataImportParameters
        : IFogProjectDataImportParameters, IFogProjectDataImportRuntimeParameters
    {
        #region Properties

        /// <summary>
        /// Gets or sets transfer mode (update or append, see also <see cref="IExternalDatabaseTransfer"/>)
        /// </summary>
        public ImportDataTransferMode TransferMode { get; set; }

        /// <summary>
        /// Gets or sets associations between FOG and database fields
        /// </summary>
        public Dictionary<string, IFogProjectTableImportInfo> Associations { get; set; }

        /// <summary>
        /// Gets or sets the number of steps the progress bar will track. 
        /// </summary>
        public int MaxStepsToImport { get; set; }

        /// <summary>
        /// Gets or sets spatial reference of operation
        /// </summary>
        public ISpatialReference MapSpatialReference { get; set; }

        /// <summary>
        /// Gets or sets import workspace
        /// </summary>
        public IFogProjectDataImportWorkspace ImportWorkspace { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether automatic type conversion should be tried.
        /// </summary>
        public bool TryToConvertValues { get; set; }

        /// <summary>
        /// Gets or sets additional parameters
        /// </summary>
        public IFogImportOptions AdditionalOptions { get; set; }

        #endregion
    }
}
