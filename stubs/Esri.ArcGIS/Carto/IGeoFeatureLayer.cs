// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGeoFeatureLayer).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Here also inherits IFeatureLayerDefinition2, unlike ArcObjects.
    /// </summary>
    public interface IGeoFeatureLayer : IFeatureLayer, IFeatureLayerDefinition2
    {
        IFeatureRenderer Renderer { get; set; }
        IFeatureClass DisplayFeatureClass { get; }
        IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }
        bool DisplayAnnotation { get; set; }
    }
}
