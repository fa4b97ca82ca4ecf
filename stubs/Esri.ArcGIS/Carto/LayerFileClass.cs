// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LayerFileClass).
namespace ESRI.ArcGIS.Carto
{
    public class LayerFileClass
    {
    }
}
