// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ICompositeLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface ICompositeLayer
    {
    }
}
