// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ITextElement).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public interface ITextElement
    {
        string Text { get; set; }
        ITextSymbol Symbol { get; set; }
        bool ScaleText { get; set; }
    }
}
