// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGraphicsContainer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGraphicsContainer
    {
    }
}
