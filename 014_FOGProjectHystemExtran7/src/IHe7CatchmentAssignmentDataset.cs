namespace FOG.Project.HystemExtran7 {

    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Defines methods supported by catchment assignment dataset.
    /// </summary>
    internal interface IHe7CatchmentAssignmentDataset : IHe7MultipleAssignableDataset {
        /// <summary>
        /// Builds a filter selecting valid catchments of the given sewer type.
        /// </summary>
        IQueryFilter CreateValidCatchmentsOfTypeQuery(HeSewerType sewerType);
    }
}
