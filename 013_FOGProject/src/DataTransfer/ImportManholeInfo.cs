namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Stores manhole information
    /// </summary>
    /// <param name="id">Manhole element ID</param>
    /// <param name="x">Manhole element x coordinate</param>
    /// <param name="y">Manhole element y coordinate</param>
    public class ImportManholeInfo
    {
        /// <summary>
        /// Constructs new <see cref="ImportManholeInfo"/>. 
        /// </summary>
        public ImportManholeInfo(string id, double x, double y)
        {
            // Coordinates are required at construction; the cache only creates instances when both
            // X and Y are present.
            ID = id;
            X = x;
            Y = y;            
        }

        /// <summary>
        /// Manhole element ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Manhole element X coordinate
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Manhole element Y coordinate
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Manhole has basin structure
        /// </summary>
        public bool HasBasinBefore { get; set; }

        /// <summary>
        /// Manhole should be updated to have basin structure
        /// </summary>
        public bool ShouldHasBasin { get; set; }

        /// <summary>
        /// Manhole has soakaway structure
        /// </summary>
        public bool HasSoakawayBefore { get; set; }

        /// <summary>
        /// Manhole should be updated to become soakaway
        /// </summary>
        public bool ShouldHasSoakaway { get; set; }

        /// <summary>
        /// Manhole has outlet structure
        /// </summary>
        public bool HasOutletBefore { get; set; }

        /// <summary>
        /// Manhole should be updated to become outlet
        /// </summary>
        public bool ShouldHasOutlet { get; set; }

        /// <summary>
        /// Gets true if basin structure was imported untill now and false
        /// otherwise (if not imported or unknown import status).
        /// </summary>
        public bool? HasImportedBasin { get; set; }

        /// <summary>
        /// Gets true if soakaway structure was imported untill now and false
        /// otherwise (if not imported or unknown import status).
        /// </summary>
        public bool? HasImportedSoakaway { get; set; }

        /// <summary>
        /// Gets true if outlet structure was imported untill now and false
        /// otherwise (if not imported or unknown import status).
        /// </summary>
        public bool? HasImportedOutlet { get; set; }

        /// <summary>
        /// Element was added during import
        /// </summary>
        public bool Added { get; set; }

        /// <summary>
        /// Element was updated during import
        /// </summary>
        public bool Updated { get; set; }
    }
}
