// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateLayerProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerProperties
    {
    }
}
