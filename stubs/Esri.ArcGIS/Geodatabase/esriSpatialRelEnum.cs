// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSpatialRelEnum).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSpatialRelEnum
    {
        esriSpatialRelUndefined = 0,
        esriSpatialRelIntersects = 1,
        esriSpatialRelEnvelopeIntersects = 2,
        esriSpatialRelIndexIntersects = 3,
        esriSpatialRelTouches = 4,
        esriSpatialRelOverlaps = 5,
        esriSpatialRelCrosses = 6,
        esriSpatialRelWithin = 7,
        esriSpatialRelContains = 8,
        esriSpatialRelRelation = 9,
    }
}
