/*
 * Handles one catchment feature against one non-point runoff layer. It finds the source features
 * that intersect the catchment, adds up the area of those that allow calculation, and writes the
 * owner catchment's connection-point reference onto every one of them. If the catchment itself
 * forbids calculation, a second update pass then prohibits calculation on those same sources.
 * Every property except CancelValidator must be set before Calculate runs.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation {

    using System;
    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7;
    using FOG.Project.HystemExtran7.Catchment.Assign;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

    internal sealed class He7CatchmentCalculatorForAreaSource : He7SurfaceAreaCalculator
    {
        public IFogElement SourceElement { get; set; }
        public IFogElement CatchmentElement { get; set; }
        /// <summary>
        /// Optional: Validate substitutes a DummyProgressBar when it is null.
        /// </summary>
        public IUserCancelValidator CancelValidator { get; set; }
        public IHe7PartialAreaAssignment CurrentOwnerCatchmentSubAssignment { get; set; }
        public IHe7RunoffAreaAssignment OwnerCatchmentAssignment { get; set; }
        public IndexQueryPoolForElements IndexQueryPool { get; set; }
        public IHe7CatchmentAssignmentDataset CatchmentDataset { get; set; }
        public FogSpatialIndexQuery CatchmentIndexedFeatures { get; set; }

        /// <summary>
        /// Returns an empty summary when the source layer has no index or no source intersects.
        /// Otherwise the summary holds the aggregated area of the allowed intersecting sources.
        /// </summary>
        public He7CalculatedRunoffSummary Calculate(IFeature catchmentFeature)
        {
            Validate();

            var result = new He7CalculatedRunoffSummary();
            var calculateForAreaSource = new He7CatchmentDependentRunoffSourceIntersectingCatchmentLocator
            {
                Structure = this.Structure,
                CancelValidator = this.CancelValidator,

                CatchmentElement = CatchmentElement,
                SourceElement = SourceElement,

                CatchmentIndexedFeatures = CatchmentIndexedFeatures,
                RunoffSourceIndexQueryPool = IndexQueryPool
            };

            // The locator returns null when the source layer has no spatial index; that case
            // yields the empty summary.
            List<int> sourceFeatureOids = calculateForAreaSource.LocateIntersectingRunoffSourceOids(catchmentFeature);
            // Read only after the locate call, because that call assigns it.
            var calcAreaSoucre = calculateForAreaSource.AssignmentDataset;
            if (sourceFeatureOids != null && sourceFeatureOids.Count > 0)
            {
                UpdateStormAreasIntersectingCatchment(calcAreaSoucre, sourceFeatureOids, result);
                // The area has already been added to the summary at this point. The caller drops
                // that summary for a forbidden catchment, and here the sources are also marked as
                // prohibited.
                bool allowed = CatchmentDataset.IsCalculationAllowed(catchmentFeature);
                if (!allowed) {
                    SetStatusToNoRunoffForSources(calcAreaSoucre, sourceFeatureOids);
                }
            }
            return result;
        }

        /// <summary>
        /// Throws InvalidOperationException for each missing required property, checked in
        /// declaration order. A missing cancel validator is replaced instead of rejected.
        /// </summary>
        private void Validate()
        {
            if (this.Structure == null)
            {
                throw new InvalidOperationException("Structure is not defined");
            }
            if (this.SourceElement == null)
            {
                throw new InvalidOperationException("SourceElement is not defined");
            }
            if (this.CatchmentElement == null)
            {
                throw new InvalidOperationException("CatchmentElement is not defined");
            }
            if (this.CancelValidator == null)
            {
                this.CancelValidator = new DummyProgressBar();
            }
            if (this.OwnerCatchmentAssignment == null)
            {
                throw new InvalidOperationException("PartialAssignment is not defined");
            }
            if (this.IndexQueryPool == null)
            {
                throw new InvalidOperationException("IndexQueryPool is not defined");
            }
            if (this.CatchmentIndexedFeatures == null)
            {
                throw new InvalidOperationException("CatchmentIndexedFeatures is not defined");
            }
            if (this.CatchmentDataset == null)
            {
                throw new InvalidOperationException("CatchmentDataset is not defined");
            }
        }


        /// <summary>
        /// Reads the listed OIDs through an update cursor. Area is aggregated only for sources that
        /// allow calculation, but every source gets the owner reference.
        /// </summary>
        private void UpdateStormAreasIntersectingCatchment(IHe7RunoffSourceAssignmentDataset runoffSourceDataset, IEnumerable<int> sourceFeatureOids, He7CalculatedRunoffSummary calculatedRunoffSummary)
        {
            IFogElement dataset = runoffSourceDataset.Element;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0} IN ({1})", dataset.Fields.OIDFieldName, FOGCursor.CreateCommaSeparatedList(sourceFeatureOids)));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(dataset.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {

                    if (runoffSourceDataset.IsCalculationAllowed(feature))
                    {
                        // The area type depends only on the dataset, so it is the same for every
                        // row in this loop.
                        He7AreaType areaType = GetAreaTypeByElement(dataset);
                        AggregateAreaInformation(feature.ShapeCopy, areaType, calculatedRunoffSummary);
                    }
                    // Runs for allowed and prohibited sources alike, so every intersecting source
                    // is linked to the owner catchment's connection point.
                    runoffSourceDataset.SetConnectionPointReferenceToRunoffSource(feature, OwnerCatchmentAssignment);

                    // Writes the changed reference back before the cancel check, so rows handled
                    // before a cancellation keep their update.
                    cursor.UpdateCurrent();
                    CancelValidator.ValidateCanceled();
                }
            }
            // The filter is released only after the cursor using it has been disposed.
            CommonUtils.ReleaseComObject(filter);
        }



        /// <summary>
        /// Second update pass over the same OIDs that calls ProhibitCalculation on each source
        /// feature.
        /// </summary>
        private void SetStatusToNoRunoffForSources(IHe7RunoffSourceAssignmentDataset runoffSourceDataset, IEnumerable<int> sourceFeatureOids)
        {
            IFogElement dataset = runoffSourceDataset.Element;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0} IN ({1})", dataset.Fields.OIDFieldName, FOGCursor.CreateCommaSeparatedList(sourceFeatureOids)));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(dataset.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {

                    runoffSourceDataset.ProhibitCalculation(feature);

                    cursor.UpdateCurrent();
                    CancelValidator.ValidateCanceled();
                }
            }
            CommonUtils.ReleaseComObject(filter);
        }



    }
}
