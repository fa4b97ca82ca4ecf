// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IMarkerSymbol : ISymbol
    {
        double Angle { get; set; }
        IColor Color { get; set; }
        double Size { get; set; }
        double XOffset { get; set; }
        double YOffset { get; set; }
    }
}
