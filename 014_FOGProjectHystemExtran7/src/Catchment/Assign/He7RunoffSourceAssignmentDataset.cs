/*
 * Abstract base for runoff source assignment datasets. It uses the element's ID field as IdField
 * and forwards every nullify call to a new cleaner from CreateConnectionPointReferenceCleaner. It
 * routes SetConnectionPointReferenceToRunoffSource to the subclass's save and clear methods.
 * Subclasses supply the column layout, the cleaner, and how partial and single assignments are
 * stored.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
	internal abstract class He7RunoffSourceAssignmentDataset : HeAssignableDataset, IHe7RunoffSourceAssignmentDataset
	{
		/// <summary>
		/// Add mode makes each SelectAssignedArea call extend the existing selection instead of
		/// replacing it.
		/// </summary>
		protected const esriSelectionResultEnum COMBINATION_METHOD = esriSelectionResultEnum.esriSelectionResultAdd;

		protected He7RunoffSourceAssignmentDataset(IFogElement element) : base(element)
		{
			IdField = Element.Fields.IDField;
		}

        public override bool IsAssignmentAllowed(IFeatureBuffer feature)
        {
            return true;
        }

        /// <summary>
        /// The feature is cast to IFeatureBuffer, so subclasses only need the buffer version of the
        /// save logic.
        /// </summary>
        public override void SaveAssignmentInFeature(IFogSingleConnectionRunoffAreaAssignment assignment,
            IFeature feature)
        {
            SaveAssignmentInFeature(assignment, (IFeatureBuffer)feature);
        }

        /// <summary>
        /// Each nullify overload builds a fresh cleaner, so no cleaner state is kept between calls.
        /// </summary>
        public override void NullifyConnectionPointReferences(IRow siteRow, HashSet<string> connectionPointIds,
            IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReference(siteRow, connectionPointIds, options);
		}

		public override void NullifyConnectionPointReferencesForRunoffSources(IEnumerable<string> ids,
            IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferencesForSources(ids, progressBar, options);
		}

		public override void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds, IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(connectionPointIds, progressBar, options);
		}

		public override void NullifyConnectionPointReferences(IFogProgressBar progressBar, IHe7NullifyConnectionPointReferenceOptions options)
		{
            CreateConnectionPointReferenceCleaner().NullifyConnectionPointReferences(progressBar, options);
		}

        public override void SetConnectionPointReferenceToRunoffSource(IFeatureBuffer feature, IFogRunoffAreaAssignment assignment)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));

            // A null assignment clears the reference columns through the subclass.
            if (assignment == null)
            {
                NullifyPointReferenceToRunoffSource(feature);
                return;
            }

            // Partial is tested before single, so an object that implements both interfaces is
            // stored as partial. Any other assignment type writes nothing.
            if (assignment is IHe7PartialAreaAssignment partialAssignment)
            {
                SavePartialAssignmentInFeature(partialAssignment, feature);
                return;
            }

            if (assignment is IFogSingleConnectionRunoffAreaAssignment singleConnectionAssignment)
            {
                SaveAssignmentInFeature(singleConnectionAssignment, feature);
                return;
            }
        }

        public abstract IQueryFilter CreateAllPossiblyCatchmentDependentQuery(IEnvelope envelope);

        /// <summary>
        /// Every source may be assigned (see IsAssignmentAllowed), so the filter reads all rows.
        /// </summary>
        public IQueryFilter CreateAllAssignableQuery()
        {
            return GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
        }

        public abstract bool IsCatchmentIndependentAssignment(IFeature feature);

        public abstract bool IsContainingConnectionPointReference(IFeature feature);

        public abstract void SavePartialAssignmentInFeature(IHe7PartialAreaAssignment assignment, IFeatureBuffer siteFeature);

        protected abstract He7ConnectionPointReferenceCleaner CreateConnectionPointReferenceCleaner();
        protected abstract void NullifyPointReferenceToRunoffSource(IFeatureBuffer feature);
        public abstract void ProhibitCalculation(IFeature feature);
	}
}
