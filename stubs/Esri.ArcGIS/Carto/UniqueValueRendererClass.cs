// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (UniqueValueRendererClass).
namespace ESRI.ArcGIS.Carto
{
    public class UniqueValueRendererClass : UniqueValueRenderer
    {
    }
}
