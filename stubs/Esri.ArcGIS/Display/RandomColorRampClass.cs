// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RandomColorRampClass).
namespace ESRI.ArcGIS.Display
{
    public class RandomColorRampClass
    {
    }
}
