// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface IFillSymbol
    {
    }
}
