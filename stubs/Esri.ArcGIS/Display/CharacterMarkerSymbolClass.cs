// Stands in for the ArcObjects library ESRI.ArcGIS.Display (CharacterMarkerSymbolClass).
namespace ESRI.ArcGIS.Display
{
    public class CharacterMarkerSymbolClass : SymbolBase, ICharacterMarkerSymbol
    {
        public double Angle { get; set; }
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public int CharacterIndex { get; set; }
        protected override double BoundaryMargin => Size / 2;
    }
}
