namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Stores pipe information
    /// </summary>
    public class ImportPipeInfo
    {
        /// <summary>
        /// Constructs new <see cref="ImportPipeInfo"/>. 
        /// </summary>
        public ImportPipeInfo(string id)
        {
            // Status starts as None; coordinates and length stay at 0 until the factory sets them.
            ID = id;
            Status = ObjectImportStatus.None;
        }

        /// <summary>
        /// Pipe element ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a structure was imported for the pipe.
        /// </summary>
        public bool StructureWasImported { get; set; }

        /// <summary>
        /// Gets or sets the x-coordinate of the pipe start point.
        /// </summary>
        public double StartX { get; set; }

        /// <summary>
        /// Gets or sets the y-coordinate of the pipe start point.
        /// </summary>
        public double StartY { get; set; }

        /// <summary>
        /// Gets or sets the x-coordinate of the pipe end point.
        /// </summary>
        public double EndX { get; set; }

        /// <summary>
        /// Gets or sets the y-coordinate of the pipe end point.
        /// </summary>
        public double EndY { get; set; }

        /// <summary>
        /// Gets or sets the pipe length.
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Pipe element import status
        /// </summary>
        public ObjectImportStatus Status { get; set; }

        /// <summary>
        /// From manhole element ID
        /// </summary>
        public string FromId { get; set; }

        /// <summary>
        /// To manhole element ID
        /// </summary>
        public string ToId { get; set; }
    }
}
