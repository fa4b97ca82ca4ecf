// Stands in for the ArcObjects library ESRI.ArcGIS.CartoUI (IRendererPropertyPage).
namespace ESRI.ArcGIS.CartoUI
{
    public interface IRendererPropertyPage
    {
    }
}
