/*
 * Picks as recipient for a topology error the involved feature whose boundary runs longest along
 * the error shape. For each feature in the editable classes it cuts the error area out of the
 * feature. It then intersects the remainder with the error shape as lines and compares the length
 * of that shared line. The base corrector then merges the error into the winning feature.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using static FOG.Common.GdbUtils;
using static FOG.Common.GeometryUtils;
using static FOG.Common.CommonUtils;

namespace FOG.Project.Topology.Fixing
{
    /// <summary>
    /// Class for fixing topology error by longest topology edge.
    /// </summary>
    public class FogTopologyErrorCorrectorByLongestEdge : FogTopologyErrorCorrector
    {
        /// <summary>
        /// Initializes a new instance of the FogTopologyErrorCorrectorByLongestEdge class.
        /// </summary>
        /// <param name="strategy">Strategy for correcting topology error.</param>
        public FogTopologyErrorCorrectorByLongestEdge(FogTopologyErrorCorrectionStrategy strategy) :
            base(strategy)
        { }

        /// <summary>
        /// edgeSpatialReference is taken from the class of the first winning feature and then stays
        /// fixed, so the intersections that follow are projected into that one reference before
        /// their lengths are compared.
        /// </summary>
        protected override TopologyItemName FindRecipientTopologyItem(IFogTopologyErrorDefinition error)
        {
            TopologyItemName item = new TopologyItemName();
            double maxEdgeLen = double.MinValue;
            ISpatialReference edgeSpatialReference = null;

            foreach (IGrouping<IFogTopologyFeatureClass, int> classItem in error.OidsGroupedByTopologyClass)
            {
                IFogTopologyFeatureClass fClass = classItem.Key;
                if (!fClass.IsEditable)
                {
                    // Find recipient item only from editable feature classes.
                    continue;
                }

                IFeatureClass featureClass = fClass.FeatureClass;
                ISpatialReference spatialReference = GdbUtils.GetSpatialReference(featureClass);
                // The error shape is projected once per class into that class's reference, so it
                // can be cut from and intersected with that class's features.
                IGeometry errNp = GeometryUtils.CopyAndProject(error.Shape, spatialReference);
                int[] oids = classItem.ToArray();
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(featureClass.GetFeatures(oids, true)))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        if (!GeometryUtils.IsNullOrEmpty(feature.Shape))
                        {
                            // Removing the error area first leaves the feature's remaining part;
                            // intersecting that with the error in one dimension gives the edge
                            // they share. E.g. a feature that borders the error along a 10-unit
                            // side yields a line of length 10.
                            IGeometry diff = ((ITopologicalOperator)feature.ShapeCopy).Difference(errNp);
                            IGeometry geometry = ((ITopologicalOperator)errNp).Intersect(diff, esriGeometryDimension.esriGeometry1Dimension);
                            GeometryUtils.Project(geometry, edgeSpatialReference);
                            ICurve curve = geometry as ICurve;
                            // Results that are not curves are ignored; on a tie the earlier
                            // feature is kept because the comparison is strict.
                            if (curve != null)
                            {
                                double curveLen = curve.Length;
                                if (curveLen > maxEdgeLen)
                                {
                                    maxEdgeLen = curveLen;
                                    item.Oid = feature.OID;
                                    item.TopologyClass = fClass;
                                    if (edgeSpatialReference == null)
                                    {
                                        edgeSpatialReference = spatialReference;
                                    }
                                }
                            }

                            // Releases the intersection's COM object once its length has been
                            // read.
                            ReleaseComObject(geometry);

                            ProgressDialog.ValidateCanceledOnce();
                        }
                    }
                }
            }
            return item;
        }
    }
}
