// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IElement
    {
    }
}
