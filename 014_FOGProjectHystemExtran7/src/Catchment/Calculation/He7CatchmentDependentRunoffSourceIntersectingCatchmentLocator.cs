/*
 * Finds which runoff-source features intersect a given catchment feature. It creates the source
 * layer's assignment dataset and gets that layer's spatial index from the pool. The search itself
 * is handed to a collector that also uses the catchment index.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation {

    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

    internal class He7CatchmentDependentRunoffSourceIntersectingCatchmentLocator
    {
        public IFogStructure Structure { get; set; }
        public IFogElement SourceElement { get; set; }
        public IFogElement CatchmentElement { get; set; }
        public IndexQueryPoolForElements RunoffSourceIndexQueryPool { get; set; }
        public FogSpatialIndexQuery CatchmentIndexedFeatures { get; set; }
        public IUserCancelValidator CancelValidator { get; set; }
        /// <summary>
        /// Set by each LocateIntersectingRunoffSourceOids call, including calls that return null.
        /// Callers read it afterwards.
        /// </summary>
        public IHe7RunoffSourceAssignmentDataset AssignmentDataset { get; private set; }
        /// <summary>
        /// Returns null when the pool has no spatial index for the source layer. Otherwise it
        /// returns the collector's OID list. No property is checked here, so all must be set by the
        /// caller.
        /// </summary>
        public List<int> LocateIntersectingRunoffSourceOids(IFeature catchmentFeature)
        {
            AssignmentDataset = (IHe7RunoffSourceAssignmentDataset)this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(SourceElement);
            FogSpatialIndexQuery sourceIndexedFeaturs = RunoffSourceIndexQueryPool.GetIndexQuery(SourceElement);
            if (sourceIndexedFeaturs == null)
            {
                return null;
            }
            var collector = new He7RunoffSourceIntersectingCatchmentLocator {
                CancelValidator = CancelValidator,
                CatchmentElement = CatchmentElement, 
                SourceDataset = AssignmentDataset, 
                CatchmentIndexedFeatures = CatchmentIndexedFeatures
            };
            List<int> result = collector.CollectRunoffSourceOids(catchmentFeature, sourceIndexedFeaturs);
            return result;
        }


    }
}
