using System.Linq;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Gives the area of an error to the largest editable area involved in it.
    /// </summary>
    public class FogTopologyErrorCorrectionByGreatestAreaStrategy : FogTopologyErrorCorrectionStrategy
    {
        public FogTopologyErrorCorrectionByGreatestAreaStrategy()
        {
            Name = Resources.TOPOLOGY_ERROR_FIXING_BIGGEST_NEIGHBOUR_AREA;
        }

        public override void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            progressBar.Initialize(null, errors.Count());

            foreach (IFogTopologyError error in errors)
            {
                progressBar.Step();
                var definition = (IFogTopologyErrorDefinition)error;
                double recipientArea = GetShapeAreaInCalculationUnits(definition.Shape, CalculationSpatialReference);
                FogTopologyErrorFixingInfo fixingInfo = null;
                double maxArea = double.MinValue;

                foreach (IGrouping<IFogTopologyFeatureClass, int> grouping in definition.OidsGroupedByTopologyClass)
                {
                    if (!grouping.Key.IsEditable)
                    {
                        continue;
                    }

                    foreach (int oid in grouping)
                    {
                        double donatorArea = InvolvedFogAreasCacheForTopology.GetArea(grouping.Key, oid) ?? 0.0;
                        if (donatorArea <= maxArea)
                        {
                            continue;
                        }

                        maxArea = donatorArea;
                        if (fixingInfo == null)
                        {
                            fixingInfo = new FogTopologyErrorFixingInfo { FixingStrategy = this };
                        }
                        fixingInfo.OID = oid;
                        fixingInfo.TopologyFeatureClass = grouping.Key;
                        fixingInfo.AreaRelativeToRecipient = recipientArea / donatorArea;
                    }
                }

                if (fixingInfo != null)
                {
                    error.AddErrorFixingSuggestion(fixingInfo);
                }
            }
        }

        public override IFogTopologyErrorCorrector CreateErrorCorrector()
        {
            return new FogTopologyErrorCorrectorByGreatestArea(this);
        }
    }
}
