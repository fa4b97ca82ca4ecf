// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleMarkerSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleMarkerSymbol
    {
    }
}
