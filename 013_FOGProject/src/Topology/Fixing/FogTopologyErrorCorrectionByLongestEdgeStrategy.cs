using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Gives the area of an error to the editable area that shares the longest edge with it.
    /// </summary>
    public class FogTopologyErrorCorrectionByLongestEdgeStrategy : FogTopologyErrorCorrectionStrategy
    {
        public FogTopologyErrorCorrectionByLongestEdgeStrategy(IQuickIntersectionClassConstructor intersectionClassConstructor)
        {
            IntersectionClassConstructor = intersectionClassConstructor;
            Name = Resources.TOPOLOGY_ERROR_FIXING_LONGEST_SHARED_EDGE;
        }

        public IQuickIntersectionClassConstructor IntersectionClassConstructor { get; private set; }

        /// <summary>
        /// Edge lengths are measured in the calculation spatial reference, so areas of different
        /// classes compare in one unit.
        /// </summary>
        public override void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar)
        {
            progressBar.Initialize(null, errors.Count());

            foreach (IFogTopologyError error in errors)
            {
                progressBar.Step();
                var definition = (IFogTopologyErrorDefinition)error;
                IGeometry errorShape = GeometryUtils.CopyAndProject(definition.Shape, CalculationSpatialReference);
                double recipientArea = GetShapeAreaInCalculationUnits(definition.Shape, CalculationSpatialReference);
                FogTopologyErrorFixingInfo fixingInfo = null;
                double maxEdgeLength = 0;

                foreach (IGrouping<IFogTopologyFeatureClass, int> grouping in definition.OidsGroupedByTopologyClass)
                {
                    if (!grouping.Key.IsEditable)
                    {
                        continue;
                    }

                    foreach (int oid in grouping)
                    {
                        IFeature donator = grouping.Key.FeatureClass.GetFeature(oid);
                        IGeometry donatorShape = GeometryUtils.CopyAndProject(donator.ShapeCopy, CalculationSpatialReference);
                        if (donatorShape == null || donatorShape.IsEmpty)
                        {
                            continue;
                        }

                        IGeometry outside = ((ITopologicalOperator)donatorShape).Difference(errorShape);
                        var sharedEdge = ((ITopologicalOperator)errorShape).Intersect(outside, esriGeometryDimension.esriGeometry1Dimension) as ICurve;
                        if (sharedEdge == null || sharedEdge.Length <= maxEdgeLength)
                        {
                            continue;
                        }

                        maxEdgeLength = sharedEdge.Length;
                        if (fixingInfo == null)
                        {
                            fixingInfo = new FogTopologyErrorFixingInfo { FixingStrategy = this };
                        }
                        fixingInfo.OID = oid;
                        fixingInfo.TopologyFeatureClass = grouping.Key;
                        fixingInfo.EdgeLengthWithRecipient = maxEdgeLength;
                        double donatorArea = InvolvedFogAreasCacheForTopology.GetArea(grouping.Key, oid) ?? 0.0;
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
            return new FogTopologyErrorCorrectorByLongestEdge(this);
        }
    }
}
