// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ISymbol
    {
    }
}
