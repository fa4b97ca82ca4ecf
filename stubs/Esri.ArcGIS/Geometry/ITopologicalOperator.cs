// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITopologicalOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator
    {
        IGeometry Boundary { get; }
        bool IsKnownSimple { get; }
        bool IsSimple { get; }
        IGeometry Buffer(double distance);
        void Clip(IEnvelope clipperEnvelope);
        void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry);
        void ConstructUnion(IEnumGeometry geometries);
        IGeometry ConvexHull();
        void Cut(IPolyline cutter, out IGeometry leftGeom, out IGeometry rightGeom);
        IGeometry Difference(IGeometry other);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        void Simplify();
        IGeometry SymmetricDifference(IGeometry other);
        IGeometry Union(IGeometry other);
    }
}
