// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapDocument).
namespace ESRI.ArcGIS.Carto
{
    public interface IMapDocument
    {
    }
}
