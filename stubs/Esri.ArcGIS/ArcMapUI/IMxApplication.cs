// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IMxApplication).
namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }
}
