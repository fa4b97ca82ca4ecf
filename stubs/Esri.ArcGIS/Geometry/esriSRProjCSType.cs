// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (esriSRProjCSType).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriSRProjCSType
    {
        esriSRProjCS_WGS1984UTM_33N = 32633,
    }
}
