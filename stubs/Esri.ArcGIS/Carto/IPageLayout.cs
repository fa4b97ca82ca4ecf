// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IPageLayout).
namespace ESRI.ArcGIS.Carto
{
    public interface IPageLayout
    {
    }
}
