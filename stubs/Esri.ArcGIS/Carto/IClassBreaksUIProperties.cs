// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IClassBreaksUIProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IClassBreaksUIProperties
    {
    }
}
