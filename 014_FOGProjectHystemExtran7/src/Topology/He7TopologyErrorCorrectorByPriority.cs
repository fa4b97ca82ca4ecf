/*
 * Picks the feature that receives a topology error's shape when the priority fix is applied. It
 * walks the same priority levels as the suggestion strategy, but it measures areas from the
 * features' actual geometries instead of the cache. It stops at the first level that yields a
 * recipient.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Topology;
using FOG.Project.Topology.Fixing;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Topology
{
    internal sealed class He7TopologyErrorCorrectorByPriority : FogTopologyErrorCorrector
    {
        public He7TopologyErrorCorrectorByPriority(FogTopologyErrorCorrectionStrategy strategy) : base(strategy)
        {
            m_priorityRanger = new He7TopologyAreaPriorityRanger();
        }

        private readonly He7TopologyAreaPriorityRanger m_priorityRanger;

        protected override TopologyItemName FindRecipientTopologyItem(IFogTopologyErrorDefinition error)
        {
            // The ranger gets the corrector's structure on every call, because the constructor
            // creates it without one.
            m_priorityRanger.Structure = Structure;
            var recipient = new TopologyItemName();
            var maxArea = double.MinValue;

            foreach (var topologyClasses in m_priorityRanger.PerformPriorityRanging(error.OidsGroupedByTopologyClass, 
                                                                                    error.Rule.Type))
            {
                foreach (var topologyClass in topologyClasses)
                {
                    if (!topologyClass.Key.IsEditable)
                        continue;

                    var featureClass = topologyClass.Key.FeatureClass;
                    var oids = topologyClass.ToArray();

                    using (var cursor = FOGCursor.MakeSearchCursor(featureClass.GetFeatures(oids, true)))
                    {
                        foreach (var feature in cursor.Features)
                        {
                            // Null or empty shapes and geometries without an area are skipped, and
                            // the absolute area is compared, so ring orientation does not change
                            // the ranking.
                            if (feature.Shape.IsNullOrEmpty())
                                continue;

                            var area = feature.Shape as IArea;

                            if (area != null)
                            {
                                var value = Math.Abs(area.Area);

                                if (value > maxArea)
                                {
                                    // The gap edge test runs only for a feature larger than the
                                    // current best, and a feature that fails it leaves the best
                                    // unchanged.
                                    if (error.Rule.Type == FogTopologyRuleType.AreaNoGaps &&
                                        !GeometryUtils.ShareCommonEdge(feature.Shape, error.Shape, Structure.CalculationSpatialReference))
                                    {
                                        continue;
                                    }

                                    maxArea = value;

                                    recipient.Oid = feature.OID;
                                    recipient.TopologyClass = topologyClass.Key;
                                }
                            }

                            ((IUserCancelValidator)ProgressDialog).ValidateCanceledOnce();
                        }
                    }
                }

                if (recipient.IsValid)
                    break;
            }

            // When no feature qualifies at any level, the name is returned as it was constructed,
            // and its IsValid check failed on every level.
            return recipient;
        }
    }
}
