// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MaplexLabelEngineLayerPropertiesClass).
namespace ESRI.ArcGIS.Carto
{
    public class MaplexLabelEngineLayerPropertiesClass
    {
    }
}
