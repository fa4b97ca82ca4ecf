// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSetOperation).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSetOperation
    {
        esriSetUnion = 1,
        esriSetIntersection = 2,
        esriSetDifference = 3,
        esriSetSymDifference = 4,
    }
}
