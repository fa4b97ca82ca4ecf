// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ILineFillSymbol : IFillSymbol
    {
        double Angle { get; set; }
        ILineSymbol LineSymbol { get; set; }
        double Offset { get; set; }
        double Separation { get; set; }
    }
}
