// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriRelRole).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriRelRole
    {
        esriRelRoleOrigin = 0,
    }
}
