namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    /// <summary>
    /// The calculation methods of a relative position between two features.
    /// </summary>
    public enum FeatureRelativePosition
    {
        /// <summary>
        /// Distance from centroid of F1 to centroid of F2.
        /// </summary>
        CentroidToCentroid,

        /// <summary>
        /// Distance from centroid of F1 to nearest position on F2 boundary.
        /// </summary>
        CentroidToNearest,

        /// <summary>
        /// Distance from nearest position on F1 boundary to centroid of F2.
        /// </summary>
        BoundaryToCentroid,

        /// <summary>
        /// Distance from nearest position on F1 boundary to nearest position on F2 boundary.
        /// </summary>
        BoundaryToNearest,

        /// <summary>
        /// Distance from point representation of F1 to centroid of F2.
        /// </summary>
        RepresentationPointToCentroid,

        /// <summary>
        /// Distance from point representation of F1 to nearest position on F2 boundary.
        /// </summary>
        RepresentationPointToNearest,
    }

    /// <summary>
    /// The methods of site area assignment calculation.
    /// </summary>
    public enum SiteAreaAssignmentMethod
    {
        /// <summary>
        /// Calculate nearest only.
        /// </summary>
        NearestArea,

        /// <summary>
        /// Calculate nearest and include Point Representation only.
        /// </summary>
        ClosestRepresentationPoints,

        /// <summary>
        /// Calculate nearest, include Point Representation and include Thiessen Polygons.
        /// </summary>
        ThiessenPolygons,
    }

    /// <summary>
    /// The enum type that representing the site data location.
    /// </summary>
    public enum SiteDataLocation
    {
        /// <summary>
        /// The site data is outside additional data
        /// </summary>
        OutsideCatchment = 0x0
    }
}
