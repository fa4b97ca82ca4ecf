// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriDEExpandType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDEExpandType
    {
        esriDEExpandTypeNone = 0,
    }
}
