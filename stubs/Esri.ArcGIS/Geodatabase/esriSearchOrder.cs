// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSearchOrder).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSearchOrder
    {
        esriSearchOrderSpatial = 0,
        esriSearchOrderAttribute = 1,
    }
}
