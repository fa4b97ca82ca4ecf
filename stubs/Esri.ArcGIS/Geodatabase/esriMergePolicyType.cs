// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriMergePolicyType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriMergePolicyType
    {
        esriMPTSumValues = 1,
        esriMPTAreaWeighted = 2,
        esriMPTDefaultValue = 3,
    }
}
