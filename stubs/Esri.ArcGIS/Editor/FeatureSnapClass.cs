// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (FeatureSnapClass).
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    /// <summary>Snaps a point to the nearest vertex or edge of a feature class within the tolerance.</summary>
    public class FeatureSnapClass : IFeatureSnapAgent
    {
        public IFeatureClass FeatureClass { get; set; }
        public esriGeometryHitPartType HitType { get; set; } = esriGeometryHitPartType.esriGeometryPartVertex;
        public string Name => FeatureClass == null ? string.Empty : ((IDataset)FeatureClass).Name;

        /// <summary>
        /// Only the vertex and boundary flags of HitType are handled, and the geom argument is not
        /// used. ArcObjects' feature snap agent also snaps to end points.
        /// </summary>
        public bool Snap(IGeometry geom, IPoint Point, double Tolerance)
        {
            if (FeatureClass == null) return false;
            var search = (IEnvelope)((ESRI.ArcGIS.esriSystem.IClone)Point.Envelope).Clone();
            search.Expand(Tolerance, Tolerance, false);
            var filter = new SpatialFilterClass { Geometry = search, SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects };
            var cursor = FeatureClass.Search(filter, false);
            IPoint best = null;
            double bestDistance = Tolerance;
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                var shape = feature.Shape;
                if (shape == null) continue;
                if ((HitType & esriGeometryHitPartType.esriGeometryPartVertex) != 0 && shape is IPointCollection points)
                    for (int i = 0; i < points.PointCount; i++)
                    {
                        var vertex = points.get_Point(i);
                        double d = System.Math.Sqrt((vertex.X - Point.X) * (vertex.X - Point.X) + (vertex.Y - Point.Y) * (vertex.Y - Point.Y));
                        if (d <= bestDistance) { bestDistance = d; best = vertex; }
                    }
                if (best == null && (HitType & esriGeometryHitPartType.esriGeometryPartBoundary) != 0)
                {
                    var nearest = ((IProximityOperator)shape).ReturnNearestPoint(Point, esriSegmentExtension.esriNoExtension);
                    double d = ((IProximityOperator)nearest).ReturnDistance(Point);
                    if (d <= bestDistance) { bestDistance = d; best = nearest; }
                }
            }
            if (best == null) return false;
            Point.PutCoords(best.X, best.Y);
            return true;
        }
    }
}
