/*
 * Abstract base for HE7 datasets whose features carry one connection-point assignment each. Every
 * non-abstract IFeature overload casts to IFeatureBuffer and calls the abstract buffer overload,
 * so subclasses implement the buffer form only. SaveAssignmentInFeature is the exception, with
 * both overloads abstract. The one-argument CreateAllConnectedToConnectionPointsQuery always asks
 * for unqualified field names.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal abstract class HeAssignableDataset : FogAssignableDataset, IHe7AssignableDataset, IHe7SingleAssignableDataset
    {
        protected HeAssignableDataset(IFogElement element) : base(element)
        {
        }

        /// <summary>
        /// There are four clearing entry points. They work from a site row with an id set, from
        /// runoff-source ids, or from connection-point ids, and the last one takes no ids at all.
        /// All four take the same options object.
        /// </summary>
        public abstract void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds, IHe7NullifyConnectionPointReferenceOptions options);
        public abstract void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options);
        public abstract void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options);
        public abstract void NullifyConnectionPointReferences(IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options);

        public void SetConnectionPointReferenceToRunoffSource(IFeature feature, IFogRunoffAreaAssignment assignment)
        {
            // An explicit cast, so it throws InvalidCastException if the feature object does not
            // also implement IFeatureBuffer.
            SetConnectionPointReferenceToRunoffSource((IFeatureBuffer)feature, assignment);
        }

        public abstract void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature, IFogRunoffAreaAssignment assignment);
        /// <summary>
        /// Gives the sewer types a catchment feature, or a source looked up by id, may connect to.
        /// </summary>
        public abstract HeSewerType GetAllowedConnectionsDiapason(IFeatureBuffer catchmentFeature);
        public abstract HeSewerType GetAllowedConnectionsDiapason(string sourceId);
        public abstract bool IsAssignmentAllowed(IFeatureBuffer feature);
        public bool IsAssignmentAllowed(IFeature feature)
        {
            // Uses the same cast-and-forward pattern as SetConnectionPointReferenceToRunoffSource.
            // IsCalculationAllowed and ReadAssignment below do the same.
            return IsAssignmentAllowed((IFeatureBuffer) feature);
        }

        public abstract bool IsCalculationAllowed(IFeatureBuffer feature);
        public bool IsCalculationAllowed(IFeature feature)
        {
            return IsCalculationAllowed((IFeatureBuffer) feature);
        }

        public abstract void SelectAssignedArea(IEnumerable<string> inletIds);

        public IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds)
        {
            // Passes false, so callers of this overload get the plain field name.
            return CreateAllConnectedToConnectionPointsQuery(connectionPointIds, false);
        }
        public abstract IQueryFilter CreateAllConnectedToConnectionPointsQuery(IEnumerable<string> connectionPointIds, bool useQualifiedFieldName);
        /// <summary>
        /// Both overloads stay abstract, unlike the other IFeature members, so each subclass writes
        /// both.
        /// </summary>
        public abstract void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeatureBuffer feature);
        public abstract void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment, IFeature feature);
        public abstract IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeatureBuffer feature);
        public IFogSingleConnectionRunoffAreaAssignment ReadAssignment(IFeature feature)
        {
            return ReadAssignment((IFeatureBuffer) feature);
        }
    }
}
