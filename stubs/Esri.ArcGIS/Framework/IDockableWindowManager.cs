// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindowManager).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindowManager
    {
        IDockableWindow GetDockableWindow(UID guid);
    }
}
