// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleLineDecorationElement).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleLineDecorationElement
    {
    }
}
