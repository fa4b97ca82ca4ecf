// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILabelEngineLayerProperties).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ILabelEngineLayerProperties
    {
        ITextSymbol Symbol { get; set; }
        string Expression { get; set; }
        bool IsExpressionSimple { get; set; }
        IAnnotationExpressionEngine ExpressionParser { get; set; }
        IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; set; }
        object OverposterLayerProperties { get; set; }
    }
}
