// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDisplayTable).
namespace ESRI.ArcGIS.Carto
{
    public interface IDisplayTable
    {
    }
}
