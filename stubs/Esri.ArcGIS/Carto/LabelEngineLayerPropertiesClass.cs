// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LabelEngineLayerPropertiesClass).
namespace ESRI.ArcGIS.Carto
{
    public class LabelEngineLayerPropertiesClass : ESRI.ArcGIS.Carto.ILabelEngineLayerProperties
    {
    }
}
