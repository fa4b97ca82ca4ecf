// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (esriSegmentExtension).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriSegmentExtension
    {
        esriNoExtension = 0,
        esriExtendTangentAtFrom = 1,
        esriExtendEmbeddedAtFrom = 2,
        esriExtendAtFrom = 3,
        esriExtendTangentAtTo = 4,
        esriExtendEmbeddedAtTo = 8,
        esriExtendAtTo = 12,
        esriExtendTangents = 5,
        esriExtendEmbedded = 10,
        esriExtendEmbeddedAtFromTangentAtTo = 6,
        esriExtendTangentAtFromEmbeddedAtTo = 9,
    }
}
