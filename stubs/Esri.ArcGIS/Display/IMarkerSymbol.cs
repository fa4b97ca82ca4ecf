// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IMarkerSymbol
    {
    }
}
