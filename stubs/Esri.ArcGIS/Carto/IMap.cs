// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMap).
namespace ESRI.ArcGIS.Carto
{
    public interface IMap
    {
    }
}
