/*
 * Handles one catchment feature against one point runoff layer. It finds the point sources that
 * intersect the catchment, refreshes each one's model inflow, and sums those values into the
 * summary's ModelInflow. It then stamps the owner catchment's connection-point reference on the
 * same sources. Unlike the area calculator, it does not check whether the catchment allows
 * calculation. Every property except CancelValidator must be set first.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation {

    using System;
    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7;
    using FOG.Project.HystemExtran7.Catchment.Assign;
    using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Common.ArcGisSystem;
    using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;
    /// <summary>
    /// Not derived from the surface-area calculator, so Structure is declared here directly.
    /// </summary>
    internal sealed class He7CatchmentCalculatorForPointSource
    {
        public IFogStructure Structure { get; set; }
        public IFogElement SourceElement { get; set; }
        public IFogElement CatchmentElement { get; set; }
        public IUserCancelValidator CancelValidator { get; set; }
        public IHe7PartialAreaAssignment CurrentOwnerCatchmentSubAssignment { get; set; }
        public IHe7RunoffAreaAssignment OwnerCatchmentAssignment { get; set; }
        public IHe7CatchmentAssignmentDataset CatchmentDataset { get; set; }
        public IndexQueryPoolForElements IndexQueryPool { get; set; }
        public FogSpatialIndexQuery CatchmentIndexedFeatures { get; set; }

        
        /// <summary>
        /// The result carries only ModelInflow. It stays at zero when the source layer has no index
        /// or when no point intersects.
        /// </summary>
        public He7CalculatedRunoffSummary Calculate(IFeature catchmentFeature)
        {
            Validate();

            var result = new He7CalculatedRunoffSummary();
            var calcForPointSource = new He7CatchmentDependentRunoffSourceIntersectingCatchmentLocator
            {
                Structure = this.Structure,
                CancelValidator = this.CancelValidator,

                CatchmentElement = CatchmentElement,
                SourceElement = SourceElement,

                CatchmentIndexedFeatures = CatchmentIndexedFeatures,
                RunoffSourceIndexQueryPool = IndexQueryPool
            };

            // A null result here, when the source layer has no spatial index, leaves the inflow at zero.
            List<int> sourceFeatureOids = calcForPointSource.LocateIntersectingRunoffSourceOids(catchmentFeature);
            // Assigned by the locate call just above, so it must be read after that call.
            var calcInflowSource = calcForPointSource.AssignmentDataset;
            if (sourceFeatureOids != null && sourceFeatureOids.Count > 0) {
                // The inflow pass runs before the reference pass. Each opens its own cursor over
                // the same OID list.
                result.ModelInflow = CalculateTotalModelInflow(calcInflowSource, sourceFeatureOids);
                UpdateCatchmentInheritedConnectionPointReference(calcInflowSource, sourceFeatureOids);
            }
            return result;
        }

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
        /// Sums the INFLOW_MODEL field over the listed sources, using a search cursor that yields
        /// IRow objects.
        /// </summary>
        private double CalculateTotalModelInflow(IHe7RunoffSourceAssignmentDataset runoffSourceDataset, IEnumerable<int> sourceFeatureOids)
        {
            double result = 0.0;
            IFogElement dataset = runoffSourceDataset.Element;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList(dataset, sourceFeatureOids));

            var inflowCalculator = new He7PointSourceModelInflowCalculator(this.Structure);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(dataset.ESRIFeatureClass, filter))
            {
                foreach (IRow feature in cursor.Rows)
                {
                    // Runs before the field is read, so the value added is the one read after this
                    // update.
                    inflowCalculator.UpdateModelInflow(dataset, feature);

                    // A null field counts as zero. Example: values 1.5, null and 2.0 give 3.5.
                    var modelInflow =  dataset.GetNullableRowValue<double>(feature, He7StructureConstants.PointFlowSource.INFLOW_MODEL)?? 0.0;
                    result += modelInflow;

                    CancelValidator.ValidateCanceled();
                }
            }

            // Released only after the cursor is disposed.
            CommonUtils.ReleaseComObject(filter);
            return result;
        }


        /// <summary>
        /// Update cursor over the same OIDs. Each source gets the owner catchment's
        /// connection-point reference, is written back, and is then checked for cancellation.
        /// </summary>
        private void UpdateCatchmentInheritedConnectionPointReference(IHe7RunoffSourceAssignmentDataset runoffSourceDataset, IEnumerable<int> sourceFeatureOids)
        {
            IFogElement dataset = runoffSourceDataset.Element;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.OidInList(dataset, sourceFeatureOids));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(dataset.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    runoffSourceDataset.SetConnectionPointReferenceToRunoffSource(feature, OwnerCatchmentAssignment);
                    cursor.UpdateCurrent();
                    CancelValidator.ValidateCanceled();
                }
            }
            CommonUtils.ReleaseComObject(filter);
        }
    }
}
