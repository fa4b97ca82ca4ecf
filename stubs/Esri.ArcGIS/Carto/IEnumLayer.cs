// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IEnumLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IEnumLayer
    {
    }
}
