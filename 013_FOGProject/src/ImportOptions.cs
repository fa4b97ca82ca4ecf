/*
 * Settings for an import. ConvertValues starts true and Prefix starts as the given prefix (empty
 * by default). Every other flag starts false, and the spatial reference and CAD path start null.
 */
namespace FOG.Project
{
    using global::ESRI.ArcGIS.Geometry;

    using FOG.Interfaces;
    public class ImportOptions : IFogImportOptions
    {
        #region Constructors

        /// <summary>
        /// A null prefix is stored as null; only the parameterless constructor supplies the empty
        /// string.
        /// </summary>
        public ImportOptions(string prefix)
        {
            Prefix = prefix;
            ConvertValues = true;
        }

        public ImportOptions() : this(string.Empty) { }

        #endregion

        #region Properties

        public bool ConvertValues { get; set; }

        public bool KeepExistingConnections { get; set; }

        public bool IsEqualTables { get; set; }

        public bool OutputSupportsZ { get; set; }

        public bool OutputSupportsM { get; set; }

        public ISpatialReference OriginalSpatialReference { get; set; }

        public bool ImportConnectionPoints { get; set; }

        public string CADPath { get; set; }

        public string Prefix { get; set; }

        public bool AddPrefixForExistingOnly { get; set; }

        #endregion
    }
}
