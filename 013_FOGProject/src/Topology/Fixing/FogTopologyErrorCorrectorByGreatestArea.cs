/*
 * Picks as recipient for a topology error the involved feature with the largest absolute area
 * among the editable classes. The base corrector calls FindRecipientTopologyItem when the strategy
 * gives no suggestion, then merges the error into the chosen feature. For AreaNoGaps rules a
 * candidate must also share an edge with the error shape, tested in the structure's calculation
 * spatial reference.
 */
using System;
using System.Linq;
using static FOG.Common.GeometryUtils;
using static FOG.Common.CommonUtils;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Class for fixing topology error by largest topology area.
    /// </summary>
    public class FogTopologyErrorCorrectorByGreatestArea : FogTopologyErrorCorrector
    {
        /// <summary>
        /// Initializes a new instance of the FogTopologyErrorCorrectorByGreatestArea class.
        /// </summary>
        /// <param name="strategy">Strategy for correcting the topology error.</param>
        public FogTopologyErrorCorrectorByGreatestArea(IFogTopologyErrorCorrectionStrategy strategy) :
            base(strategy)
        { }

        /// <summary>
        /// Starts below any real area, so the first qualifying feature becomes the candidate; if
        /// none qualifies, the returned item stays invalid with Oid -1.
        /// </summary>
        protected override TopologyItemName FindRecipientTopologyItem(IFogTopologyErrorDefinition error)
        {
            TopologyItemName item = new TopologyItemName();
            double maxArea = double.MinValue;

            foreach (IGrouping<IFogTopologyFeatureClass, int> classItem in error.OidsGroupedByTopologyClass)
            {
                IFogTopologyFeatureClass fClass = classItem.Key;
                if (!fClass.IsEditable)
                {
                    // Find recipient item only from editable feature classes.
                    continue;
                }

                IFeatureClass featureClass = fClass.FeatureClass;
                int[] oids = classItem.ToArray();
                // Fetches only the oids listed for this class, e.g. oids {4, 9}; shapes that do
                // not implement IArea fail the cast and are ignored.
                using (var cursor = FOGCursor.MakeSearchCursor(featureClass.GetFeatures(oids, true)))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        if (!GeometryUtils.IsNullOrEmpty(feature.Shape))
                        {
                            IArea shapeArea = feature.Shape as IArea;
                            if (shapeArea != null)
                            {
                                // Merging topologically should be on any edges but not on the internal points of the area.
                                double area = Math.Abs(shapeArea.Area);
                                // Strictly greater, so on a tie the feature met first keeps the
                                // choice. For gap rules a larger feature without a shared edge is
                                // skipped, and the previous candidate stays in place.
                                if (area > maxArea)
                                {
                                    if (error.Rule.Type == FogTopologyRuleType.AreaNoGaps &&
                                        !ShareCommonEdge(feature.Shape, error.Shape, this.Structure.CalculationSpatialReference))
                                    {
                                        continue;
                                    }

                                    maxArea = area;
                                    item.Oid = feature.OID;
                                    item.TopologyClass = fClass;
                                }
                            }

                            ProgressDialog.ValidateCanceledOnce();
                        }
                    }
                }
            }
            return item;
        }
    }
}
