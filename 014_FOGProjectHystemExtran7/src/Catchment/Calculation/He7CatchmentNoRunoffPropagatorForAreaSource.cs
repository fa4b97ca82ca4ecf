/*
 * Prohibits calculation on every feature of one area runoff layer that intersects a catchment, but
 * only when that catchment forbids calculation. Propagate returns early when the source layer has
 * no spatial index or when the catchment allows calculation. Otherwise it collects the
 * intersecting source OIDs and prohibits calculation on each one through an update cursor. Every
 * property except CancelValidator must be set first.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation {

    using System;
    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common.ArcGisSystem;
    using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

    internal sealed class He7CatchmentNoRunoffPropagatorForAreaSource
    {
        public IFogStructure Structure { get; set; }
        public IFogElement SourceElement { get; set; }
        public IFogElement CatchmentElement { get; set; }
        public IUserCancelValidator CancelValidator { get; set; }
        public IndexQueryPoolForElements IndexQueryPool { get; set; }
        public IHe7CatchmentAssignmentDataset CatchmentDataset { get; set; }
        public FogSpatialIndexQuery CatchmentIndexedFeatures { get; set; }

        
        /// <summary>
        /// Marks the source features only. It writes nothing on the catchment and returns no
        /// result.
        /// </summary>
        public void Propagate(IFeature catchmentFeature)
        {
            Validate();
            // Created before the early returns, so it is built even when nothing is propagated.
            IHe7RunoffSourceAssignmentDataset sourceDataset = (IHe7RunoffSourceAssignmentDataset)this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(SourceElement);
            FogSpatialIndexQuery sourceIndexedFeaturs = IndexQueryPool.GetIndexQuery(SourceElement);
            if (sourceIndexedFeaturs == null)
            {
                return;
            }
            // An allowed catchment has nothing to pass on to its sources.
            if (this.CatchmentDataset.IsCalculationAllowed(catchmentFeature))
            {
                return;
            }
            var collector = new He7RunoffSourceIntersectingCatchmentLocator {
                CancelValidator = CancelValidator, 
                CatchmentElement = CatchmentElement, 
                SourceDataset = sourceDataset, 
                CatchmentIndexedFeatures = CatchmentIndexedFeatures
            };
            List<int> sourceFeatureOids = collector.CollectRunoffSourceOids(catchmentFeature, sourceIndexedFeaturs);
            // An empty list skips opening an update cursor.
            if (sourceFeatureOids.Count > 0)
            {
                SetAreasToNoRunoff(sourceDataset, sourceFeatureOids);
            }
        }

        /// <summary>
        /// Throws InvalidOperationException for each missing required property. A missing cancel
        /// validator becomes a DummyProgressBar.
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
        /// Each listed source is marked as prohibited and written back before the cancel check, so
        /// rows already handled stay updated if the user cancels.
        /// </summary>
        private void SetAreasToNoRunoff(IHe7RunoffSourceAssignmentDataset runoffSourceDataset, IEnumerable<int> sourceFeatureOids)
        {
            IFogElement dataset = runoffSourceDataset.Element;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList(dataset, sourceFeatureOids));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(dataset.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    runoffSourceDataset.ProhibitCalculation(feature);

                    cursor.UpdateCurrent();
                    CancelValidator.ValidateCanceled();
                }
            }
        }
    }
}
