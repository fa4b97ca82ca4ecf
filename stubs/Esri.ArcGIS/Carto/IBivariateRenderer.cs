// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IBivariateRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IBivariateRenderer
    {
    }
}
