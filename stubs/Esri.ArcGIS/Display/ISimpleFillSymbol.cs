// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleFillSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleFillSymbol
    {
    }
}
