// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ILineSymbol
    {
    }
}
