// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILabelEngineLayerProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface ILabelEngineLayerProperties
    {
    }
}
