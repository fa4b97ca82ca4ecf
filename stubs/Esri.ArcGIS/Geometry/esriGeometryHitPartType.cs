// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (esriGeometryHitPartType).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryHitPartType
    {
        esriGeometryPartNone = 0,
        esriGeometryPartVertex = 1,
        esriGeometryPartBoundary = 4,
        esriGeometryPartMidpoint = 8,
        esriGeometryPartEndpoint = 16,
        esriGeometryPartCentroid = 32,
        esriGeometryPartSurface = 64,
    }
}
