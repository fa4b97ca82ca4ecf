// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (UIDClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class UIDClass : ESRI.ArcGIS.esriSystem.IUID
    {
    }
}
