// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (esriLicenseProductCode).
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseProductCode
    {
        esriLicenseProductCodeBasic = 0,
    }
}
