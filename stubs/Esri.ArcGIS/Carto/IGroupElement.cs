// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGroupElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IGroupElement
    {
    }
}
