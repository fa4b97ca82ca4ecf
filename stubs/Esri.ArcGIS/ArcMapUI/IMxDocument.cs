// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IMxDocument).
namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxDocument
    {
    }
}
