// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolygon4).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon4 : IPolygon
    {
        IGeometryBag ConnectedComponentBag { get; }
        IGeometryBag ExteriorRingBag { get; }
        IGeometryBag get_InteriorRingBag(IRing exteriorRing);
        IndexedProperty<IRing, IGeometryBag> InteriorRingBag { get; }
    }
}
