// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSplitPolicyType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSplitPolicyType
    {
        esriSPTGeometryRatio = 1,
        esriSPTDuplicate = 2,
        esriSPTDefaultValue = 3,
    }
}
