// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (UID).
namespace ESRI.ArcGIS.esriSystem
{
    public class UID : ESRI.ArcGIS.esriSystem.UIDClass
    {
    }
}
