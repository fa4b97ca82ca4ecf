// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (TextElement).
namespace ESRI.ArcGIS.Carto
{
    public class TextElement : TextElementClass
    {
    }
}
