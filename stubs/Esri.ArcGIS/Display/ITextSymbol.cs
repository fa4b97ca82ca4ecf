// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ITextSymbol).
namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// Unlike the ArcObjects interface, this one has no Font member; only TextSymbolClass declares
    /// it.
    /// </summary>
    public interface ITextSymbol : ISymbol
    {
        double Angle { get; set; }
        IColor Color { get; set; }
        esriTextHorizontalAlignment HorizontalAlignment { get; set; }
        esriTextVerticalAlignment VerticalAlignment { get; set; }
        double Size { get; set; }
        string Text { get; set; }
        bool RightToLeft { get; set; }
    }
}
