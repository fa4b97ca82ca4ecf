using ESRI.ArcGIS.Geometry;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Represents import pipe information
    /// </summary>
    public class HeImportPipeInfo : ImportPipeInfo
    {
        /// <summary>
        /// Initialize object
        /// </summary>
        /// <param name="id">The Id of the item</param>
        public HeImportPipeInfo( string id ) : base( id )
        {
        }

        /// <summary>
        /// Gets or sets orginal importes structuretype
        /// </summary>
        public HePipeStructureType OriginalStructureType { get; set; }

        /// <summary>
        /// Gets or sets a safe imported structuretype
        /// </summary>
        public HePipeStructureType NewStructureType { get; set; }

        /// <summary>
        /// Whether the pipe ends up ordinary. A NewStructureType of 0 means no new type was
        /// assigned, and then the original type decides.
        /// </summary>
        public bool EndsAsOrdinaryPipe =>
            NewStructureType == HePipeStructureType.Pipe || ( (short)NewStructureType == default( short ) && OriginalStructureType == HePipeStructureType.Pipe );

        /// <summary>
        /// Gets or sets a safe imported type
        /// </summary>
        public HeSewerType Type { get; set; }

        /// <summary>
        /// Gets or sets imported controller
        /// </summary>
        public bool? HasImportedQController { get; set; }

        /// <summary>
        /// Gets or sets imported h controller
        /// </summary>
        public bool? HasImportedHController { get; set; }

        /// <summary>
        /// Gets or sets whether a Q controller existed before the import
        /// </summary>
        public bool HasQControllerBefore { get; set; }

        /// <summary>
        /// Gets or sets whether an H controller existed before the import
        /// </summary>
        public bool HasHControllerBefore { get; set; }

        /// <summary>
        /// Gets or sets buffer shape copy
        /// </summary>
        public IGeometry ShapeCopy { get; set; }
    }
}
