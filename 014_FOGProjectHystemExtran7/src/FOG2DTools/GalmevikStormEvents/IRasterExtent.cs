namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// Values are including corners of spatial raster extent.
    /// </summary>
    public interface IRasterExtent
    {
        /// <summary>
        /// Number of columns.
        /// </summary>
        int ColCount { get; set; }

        /// <summary>
        /// Number of rows.
        /// </summary>
        int RowCount { get; set; }

        /// <summary>
        /// Minimum x coordinate of extent including under cell.
        /// </summary>
        double Xmin { get; set; }

        /// <summary>
        /// Minimum y coordinate of extent including under cell.
        /// </summary>
        double Ymin { get; set; }

        /// <summary>
        /// Resolution of single raster cell.
        /// </summary>
        double CellSizeX { get; set; }

        /// <summary>
        /// Resolution of single raster cell.
        /// </summary>
        double CellSizeY { get; set; }

        /// <summary>
        /// Value containing gabs within raster data.
        /// </summary>
        double NoData { get; set; }
    }
}
