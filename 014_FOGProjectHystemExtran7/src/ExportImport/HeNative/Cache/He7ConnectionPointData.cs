namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    /// <summary>
    /// Values of one connection point, held for export; a null area means no value is known, which
    /// is not the same as zero.
    /// </summary>
    public class He7ConnectionPointData
    {
        /// <summary>
        /// The Id of the connection point object.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The total area of the connection point.
        /// </summary>
        public double? TotalArea { get; set; }

        /// <summary>
        /// The sealed area of the connection point.
        /// </summary>
        public double? SealedArea { get; set; }

        /// <summary>
        /// The partially sealed area of the connection point.
        /// </summary>
        public double? PartiallySealedArea { get; set; }

        /// <summary>
        /// The unsealed area of the connection point.
        /// </summary>
        public double? UnsealedArea { get; set; }

        /// <summary>
        /// The natural area of the connection point.
        /// </summary>
        public double? NaturalArea { get; set; }
    }
}
