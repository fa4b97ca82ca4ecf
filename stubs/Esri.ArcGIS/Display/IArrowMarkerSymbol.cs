// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IArrowMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IArrowMarkerSymbol : IMarkerSymbol
    {
        double Length { get; set; }
        double Width { get; set; }
        esriArrowMarkerStyle Style { get; set; }
    }
}
