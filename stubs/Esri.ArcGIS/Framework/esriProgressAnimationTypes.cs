// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (esriProgressAnimationTypes).
namespace ESRI.ArcGIS.Framework
{
    public enum esriProgressAnimationTypes
    {
        esriProgressSpiral = 0,
        esriProgressGlobe = 1,
        esriDownloadFile = 2,
        esriProgressCopyFile = 3,
        esriNoAnimation = 4,
    }
}
