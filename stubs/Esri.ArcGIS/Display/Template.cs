// Stands in for the ArcObjects library ESRI.ArcGIS.Display (Template).
namespace ESRI.ArcGIS.Display
{
    public class Template : TemplateClass
    {
    }
}
