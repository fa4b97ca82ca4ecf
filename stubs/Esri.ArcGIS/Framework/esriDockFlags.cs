// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (esriDockFlags).
namespace ESRI.ArcGIS.Framework
{
    public enum esriDockFlags
    {
        esriDockNoChange = 0,
        esriDockLeft = 1,
        esriDockRight = 2,
        esriDockTop = 4,
        esriDockBottom = 8,
        esriDockTabbed = 16,
        esriDockFloat = 32,
        esriDockShow = 64,
        esriDockHide = 128,
        esriDockUnPinned = 256,
    }
}
