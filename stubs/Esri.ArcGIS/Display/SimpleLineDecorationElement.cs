// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleLineDecorationElement).
namespace ESRI.ArcGIS.Display
{
    public class SimpleLineDecorationElement : SimpleLineDecorationElementClass
    {
    }
}
