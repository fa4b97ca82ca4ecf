// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
        bool Outline { get; set; }
        IColor OutlineColor { get; set; }
        double OutlineSize { get; set; }
    }
}
