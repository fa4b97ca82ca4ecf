// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IFeatureSnapAgent).
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    public interface IFeatureSnapAgent
    {
        IFeatureClass FeatureClass { get; set; }
        esriGeometryHitPartType HitType { get; set; }
        string Name { get; }
        bool Snap(IGeometry geom, IPoint Point, double Tolerance);
    }
}
