// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (TextElementClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class TextElementClass : ElementBase, ITextElement
    {
        public string Text { get; set; }
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
        public bool ScaleText { get; set; }
        protected override ISymbol DrawingSymbol => Symbol;

        /// <summary>
        /// ScaleText has no effect here, unlike ArcObjects.
        /// </summary>
        public override void Draw(IDisplay Display, ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel)
        {
            if (Geometry == null) return;
            Display.SetSymbol(Symbol);
            Display.DrawText(Geometry, Text);
        }
    }
}
