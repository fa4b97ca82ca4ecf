// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateLayerPropertiesCollection2).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateLayerPropertiesCollection2
    {
    }
}
