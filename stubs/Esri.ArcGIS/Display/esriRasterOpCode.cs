// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriRasterOpCode).
namespace ESRI.ArcGIS.Display
{
    public enum esriRasterOpCode
    {

    }
}
