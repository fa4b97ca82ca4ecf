// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriColorRampAlgorithm).
namespace ESRI.ArcGIS.Display
{
    public enum esriColorRampAlgorithm
    {
        esriCIELabAlgorithm = 0,
        esriHSVAlgorithm = 1,
        esriLabLChAlgorithm = 2,
    }
}
