// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MapDocumentClass).
namespace ESRI.ArcGIS.Carto
{
    public class MapDocumentClass : ESRI.ArcGIS.Carto.IMapDocument
    {
    }
}
