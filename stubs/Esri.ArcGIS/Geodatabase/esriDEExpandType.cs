// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriDEExpandType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDEExpandType
    {
        esriDEExpandNone = 0,
        esriDEExpandTypeNone = 0,
        esriDEExpandChildren = 1,
        esriDEExpandDescendants = 2,
    }
}
