// Stands in for the ArcObjects library ESRI.ArcGIS.Display (TextSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class TextSymbolClass : SymbolBase, ITextSymbol
    {
        public double Angle { get; set; }
        public IColor Color { get; set; } = new RgbColorClass();
        public esriTextHorizontalAlignment HorizontalAlignment { get; set; } = esriTextHorizontalAlignment.esriTHACenter;
        public esriTextVerticalAlignment VerticalAlignment { get; set; } = esriTextVerticalAlignment.esriTVACenter;
        public double Size { get; set; } = 8;
        public string Text { get; set; }

        /// <summary>The font: the object the host's font converter made (a drawing font here).</summary>
        public object Font { get; set; }
        public bool RightToLeft { get; set; }
    }
}
