// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ITextSymbol).
namespace ESRI.ArcGIS.Display
{
    public interface ITextSymbol
    {
    }
}
