// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ILineDecorationElement).
namespace ESRI.ArcGIS.Display
{
    public interface ILineDecorationElement
    {
    }
}
