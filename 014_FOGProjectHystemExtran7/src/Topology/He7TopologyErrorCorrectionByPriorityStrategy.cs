/*
 * Suggests one feature for each topology error, chosen by priority, whose area should absorb the
 * error shape. The priority ranger splits the involved features into ordered levels. The first
 * level with a usable candidate decides, and within that level the editable feature with the
 * largest cached area wins. For gap errors the candidate must also share an edge with the gap. The
 * corrector this strategy creates walks the same priority levels when the fix is applied.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Topology;
using FOG.Project.Topology.Fixing;
using System;
using System.Linq;

namespace FOG.Project.HystemExtran7.Topology
{
    internal sealed class He7TopologyErrorCorrectionByPriorityStrategy : FogTopologyErrorCorrectionStrategy
    {
        public He7TopologyErrorCorrectionByPriorityStrategy(IFogStructure structure)
        {
            Structure = structure;
            Name = Resources.TOPOLOGY_ERROR_FIXING_PRIOITY;
            m_priorityRanger = new He7TopologyAreaPriorityRanger
            {
                Structure = Structure
            };
        }

        private readonly He7TopologyAreaPriorityRanger m_priorityRanger;

        private IFogStructure Structure { get; set; }

        public override void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            // The progress bar gets one step per error, taken before that error is processed.
            progressBar.Initialize(null, errors.Count());

            foreach (var error in errors)
            {
                progressBar.Step();
                var fixingInfo = (FogTopologyErrorFixingInfo)null;
                var areaRecipient = GetShapeAreaInCalculationUnits(((IFogTopologyErrorDefinition)error).Shape, CalculationSpatialReference);
                // Starting at double.MinValue lets the first candidate win even with a cached area
                // of 0.0, the value used when no area is cached.
                var maxArea = double.MinValue;

                foreach (var topologyClasses in m_priorityRanger.PerformPriorityRanging(((IFogTopologyErrorDefinition)error).OidsGroupedByTopologyClass,
                                                                                        ((IFogTopologyErrorDefinition)error).Rule.Type))
                {
                    foreach (var grouping in topologyClasses)
                    {
                        var topologyClass = grouping.Key;

                        if (!topologyClass.IsEditable)
                            continue;

                        foreach (var oid in grouping)
                        {
                            var areaDonator = InvolvedFogAreasCacheForTopology.GetArea(topologyClass, oid) ?? 0.0;

                            // The strict comparison keeps the earlier candidate on ties, and it
                            // skips smaller candidates before their feature is fetched and its
                            // edge tested.
                            if (areaDonator <= maxArea)
                                continue;

                            var donator = topologyClass.FeatureClass.GetFeature(oid);

                            // For gap errors, a feature that only touches the gap at a
                            // corner or lies apart from it is skipped, so the suggested feature is
                            // one that shares an edge with the gap.
                            if (((IFogTopologyErrorDefinition)error).Rule.Type == FogTopologyRuleType.AreaNoGaps &&
                                !GeometryUtils.ShareCommonEdge(donator.ShapeCopy, ((IFogTopologyErrorDefinition)error).Shape, CalculationSpatialReference))
                            {
                                continue;
                            }
                            
                            maxArea = areaDonator;

                            if (fixingInfo == null)
                            {
                                fixingInfo = new FogTopologyErrorFixingInfo() { FixingStrategy = this };
                            }

                            // Each larger candidate overwrites the same info object. Example: with
                            // an error area of 2 and donors of area 10 and then 40, the info ends
                            // with the OID of the 40 feature and a ratio of 2 / 40 = 0.05.
                            fixingInfo.OID = oid;
                            fixingInfo.AreaRelativeToRecipient = areaRecipient / areaDonator;
                            fixingInfo.TopologyFeatureClass = topologyClass;
                        }
                    }

                    // Lower priority levels are searched only when this level produced no
                    // candidate.
                    if (fixingInfo != null)
                        break;
                }


                if (fixingInfo != null)
                    error.AddErrorFixingSuggestion(fixingInfo);
            }

        }

        public override IFogTopologyErrorCorrector CreateErrorCorrector()
        {
            return new He7TopologyErrorCorrectorByPriority(this);
        }
    }
}
