// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LineElement).
namespace ESRI.ArcGIS.Carto
{
    public class LineElement : LineElementClass
    {
    }
}
