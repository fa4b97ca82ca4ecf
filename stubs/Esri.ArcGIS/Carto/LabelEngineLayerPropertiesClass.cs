// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LabelEngineLayerPropertiesClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>How a layer's features are labelled: expression, text symbol and placement.</summary>
    public class LabelEngineLayerPropertiesClass : ILabelEngineLayerProperties, IAnnotateLayerProperties
    {
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
        public string Expression { get; set; } = string.Empty;
        public bool IsExpressionSimple { get; set; } = true;
        public IAnnotationExpressionEngine ExpressionParser { get; set; } = new AnnotationVBScriptEngineClass();
        public IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; set; } = new BasicOverposterLayerPropertiesClass();
        public object OverposterLayerProperties { get; set; }
        public string WhereClause { get; set; } = string.Empty;
        public string Class { get; set; } = "Default";
        public bool DisplayAnnotation { get; set; } = true;
        public IFeatureLayer FeatureLayer { get; set; }
        public double AnnotationMaximumScale { get; set; }
        public double AnnotationMinimumScale { get; set; }
    }
}
