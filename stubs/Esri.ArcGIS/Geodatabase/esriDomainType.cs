// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriDomainType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDomainType
    {
        esriDTRange = 1,
        esriDTCodedValue = 2,
        esriDTString = 3,
    }
}
