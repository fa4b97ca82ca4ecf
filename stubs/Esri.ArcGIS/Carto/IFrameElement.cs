// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFrameElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IFrameElement
    {
    }
}
