/*
 * Extends IFogAssignableDataset with work on connection point references held by runoff sources:
 * clearing them, setting them, reading and saving assignments, checking whether assignment or
 * calculation is allowed, and building query filters. Most operations come in pairs, one for an
 * IFeatureBuffer and one for an IFeature, so the same rules can be applied to a buffer being
 * inserted and to a stored feature.
 */
namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Geodatabase;

    using FOG.Interfaces;

    using System.Collections.Generic;

    internal interface IHe7AssignableDataset : IFogAssignableDataset
    {
        // Methods
        // Nullifies references to given connection points and recalculates Site client geometry
        void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds, IHe7NullifyConnectionPointReferenceOptions options);

        /// <summary>
        /// Takes runoff source ids, whereas the overload two lines below takes connection point
        /// ids; both report to a progress bar.
        /// </summary>
        void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options);

        void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options);

        /// <summary>
        /// Has no id argument, so the caller does not narrow the set of references it works on.
        /// </summary>
        void NullifyConnectionPointReferences(IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options) ;

        void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature, IFogRunoffAreaAssignment assignment);

        void SetConnectionPointReferenceToRunoffSource(IFeature feature, IFogRunoffAreaAssignment assignment);

        /// <summary>
        /// Returns a HeSewerType rather than a bool, for a feature buffer here or for a source id
        /// in the next overload.
        /// </summary>
        HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer feature);

        HeSewerType GetAllowedConnectionsDiapason(string sourceId);

        /// <summary>
        /// Assignment and calculation are checked separately, each for a buffer and for a feature,
        /// so a feature can pass one check and fail the other.
        /// </summary>
        bool IsAssignmentAllowed(IFeatureBuffer feature);

        bool IsAssignmentAllowed(IFeature feature);

        bool IsCalculationAllowed(IFeatureBuffer feature);

        bool IsCalculationAllowed(IFeature feature);

        // It is used when runoff source is about to be dropped
        IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds);

        /// <summary>
        /// The extra flag chooses whether field names in the filter are qualified; the overload
        /// above has no such flag.
        /// </summary>
        IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName);

        void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature);

        void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeature feature);

        IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature);

        IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeature feature);

        /// <summary>
        /// Takes inlet ids, not connection point ids.
        /// </summary>
        void SelectAssignedArea(IEnumerable<string> inletIds);
    }
}
