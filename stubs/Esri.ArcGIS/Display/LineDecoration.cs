// Stands in for the ArcObjects library ESRI.ArcGIS.Display (LineDecoration).
namespace ESRI.ArcGIS.Display
{
    public class LineDecoration : LineDecorationClass
    {
    }
}
