// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IUniqueValueRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IUniqueValueRenderer
    {
    }
}
