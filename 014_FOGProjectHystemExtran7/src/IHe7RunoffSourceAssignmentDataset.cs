using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// An assignment dataset for runoff sources that can check single features before they are
    /// assigned.
    /// </summary>
    internal interface IHe7RunoffSourceAssignmentDataset : IHe7AssignableDataset
    {
        /// <summary>
        /// Marks a feature so that it is excluded from calculation.
        /// </summary>
        void ProhibitCalculation(IFeature feature);

        bool IsContainingConnectionPointReference(IFeature feature);

        bool IsCatchmentIndependentAssignment(IFeature feature);

        /// <summary>
        /// Builds a query limited to the given envelope, for features whose assignment may depend
        /// on a catchment.
        /// </summary>
        IQueryFilter CreateAllPossiblyCatchmentDependentQuery(IEnvelope envelope);

        /// <summary>
        /// Builds a query for all features that may be assigned.
        /// </summary>
        IQueryFilter CreateAllAssignableQuery();
    }
}
