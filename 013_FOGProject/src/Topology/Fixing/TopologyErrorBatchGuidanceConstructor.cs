/*
 * Prepares fixing suggestions for a whole batch of topology errors in stages that share one
 * progress bar. CacheItemsInvolved gathers the oids of the editable classes named by any error.
 * CacheInvolvedAreas reads those features once and stores each area in the calculation spatial
 * reference. Each strategy then receives both caches and the reference and adds its own
 * suggestions to the errors. The stages must run in this order, because the area stage iterates
 * the oid cache that the first stage builds. CalculationSpatialReference and
 * ErrorCorrectionStrategies have to be set before AddErrorFixingSuggestions is called.
 */
using System.Linq;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Provides possible corrections for a batch of topology errors.
    /// </summary>
    internal class TopologyErrorBatchGuidanceConstructor : TopologyErrorsGuidanceConstructor,
        ITopologyErrorFixingGuidanceConstructor
    {
        /// <summary>
        /// The area cache is created once per instance and never cleared, so areas from earlier
        /// batches remain; an entry is overwritten only for the same class and oid.
        /// </summary>
        public TopologyErrorBatchGuidanceConstructor()
        {
            InvolvedFogAreasCacheForTopology = new AreaCache();
        }

        #region ITopologyErrorFixingGuidanceConstructor Members

        public ISpatialReference CalculationSpatialReference { get; set; }

        /// <summary>
        /// Rebuilt for each batch and set to null afterwards; strategies keep the reference they
        /// were handed.
        /// </summary>
        private IFogTopologyInvolvedItemsCache FogTopologyInvolvedItems { get; set; }

        public IList<IFogTopologyErrorCorrectionStrategy> ErrorCorrectionStrategies { get; set; }

        private IFogAreaCacheForTopology InvolvedFogAreasCacheForTopology { get; set; }

        public void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            // The bar is split into one share for oid caching, one for area caching and one per
            // strategy, e.g. three strategies give five shares.
            progressBar.PrepareSimpleTaskSharing(2 + ErrorCorrectionStrategies.Count); // Equal parts for the tasks.

            using (IFogProgressBar itemsProgressBar = progressBar.CreateShareCoverer())
            {
                CacheItemsInvolved(errors, itemsProgressBar);
            }

            using (IFogProgressBar areasProgressBar = progressBar.CreateShareCoverer())
            {
                CacheInvolvedAreas(areasProgressBar);
            }

            foreach (IFogTopologyErrorCorrectionStrategy strategy in ErrorCorrectionStrategies)
            {
                using (IFogProgressBar strategyProgressBar = progressBar.CreateShareCoverer())
                {
                    AddErrorFixingSuggestions(strategy, errors, strategyProgressBar);
                }
            }

            // Free memory.
            FogTopologyInvolvedItems = null;
        }

        #endregion ITopologyErrorFixingGuidanceConstructor Members

        #region Implementation

        /// <summary>
        /// Each error counts as one step. Classes that are not editable are skipped, so only
        /// editable features get cached, and an oid named by several errors is stored once.
        /// </summary>
        private void CacheItemsInvolved(IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            FogTopologyInvolvedItems = new InvolvedItemsCache();
            progressBar.Initialize(null, errors.Count()); // Tasks are equal.

            foreach (IFogTopologyError error in errors)
            {
                progressBar.Step();

                foreach (IGrouping<IFogTopologyFeatureClass, int> classItem in error.OidsGroupedByTopologyClass)
                {
                    IFogTopologyFeatureClass topoClass = classItem.Key;
                    if (!topoClass.IsEditable)
                    {
                        continue;
                    }

                    FogTopologyInvolvedItems.AddItems(topoClass, classItem);
                }
            }
        }

        private void CacheInvolvedAreas(IFogProgressBar progressBar)
        {
            IGeoDatabaseBridge geoDatabaseBridge = new GeoDatabaseHelperClass();

            // One step per involved class.
            progressBar.Initialize(null, FogTopologyInvolvedItems.InvolvedClasses.Count()); // Tasks are equal.

            foreach (IFogTopologyFeatureClass topoClass in FogTopologyInvolvedItems.InvolvedClasses)
            {
                progressBar.Step();

                IFeatureClass featureClass = topoClass.FeatureClass;
                int[] oids = FogTopologyInvolvedItems.GetInvolvedOids(topoClass).ToArray();
                // All involved features of a class are read in one request through the geodatabase
                // helper.
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
                    geoDatabaseBridge.GetFeatures(featureClass, ref oids, true)))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        if (!GeometryUtils.IsNullOrEmpty(feature.Shape))
                        {
                            IGeometry shape = feature.ShapeCopy;
                            // Shapes that are not areas store 0; null or empty shapes store
                            // nothing, so GetArea returns null for them.
                            double area = GetShapeAreaInCalculationUnits(shape, CalculationSpatialReference);

                            InvolvedFogAreasCacheForTopology.AddArea(topoClass, feature.OID, area);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands the shared caches and reference to the strategy before it runs; every strategy
        /// gets the same cache objects.
        /// </summary>
        private void AddErrorFixingSuggestions(IFogTopologyErrorCorrectionStrategy errorCorrectionStrategy, IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            errorCorrectionStrategy.CalculationSpatialReference = CalculationSpatialReference;
            errorCorrectionStrategy.FogTopologyInvolvedItems = FogTopologyInvolvedItems;
            errorCorrectionStrategy.InvolvedFogAreasCacheForTopology = InvolvedFogAreasCacheForTopology;

            errorCorrectionStrategy.AddErrorFixingSuggestions(errors, progressBar);
        }

        #endregion Implementation
    }
}
