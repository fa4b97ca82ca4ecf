// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleLineSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleLineSymbol
    {
    }
}
