namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    using FOG.Common;
    using FOG.Interfaces;

    /// <summary>
    /// Initialize should be called before the filter is prepared and before Search runs.
    /// </summary>
    internal interface IHe7AssignableConnectionPoints
    {
        // Methods
        void Initialize(IFogElement connectionPointElement);

        /* Set filter which will ignore any structure points not compatible with sewer type of the current site */
        void PrepareSewerTypeCompatibleFilter(IGeometry connectionPointsBoundary);

        /// <summary>
        /// Returns a cursor over the connection points that pass the filter that was prepared.
        /// </summary>
        FOGCursor Search();

        // Properties
        IFogElement ConnectionPointElement { get; }

        IHe7AutomaticAssigningOptions Options { get; set; }
        /// <summary>
        /// Gets the geometry of the given feature that is used when connecting points.
        /// </summary>
        IGeometry GetGeometryForConnectionPoints(IFeature feature);
        /// <summary>
        /// Extent of only those inlets that suit the sewer type of the current site.
        /// </summary>
        IEnvelope GetExtentForInletsCompatibleWithSewerType();
    }
}
