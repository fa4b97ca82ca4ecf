// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (MxDocument).
namespace ESRI.ArcGIS.ArcMapUI
{
    public class MxDocument
    {
    }
}
