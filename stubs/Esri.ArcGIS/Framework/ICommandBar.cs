// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ICommandBar).
namespace ESRI.ArcGIS.Framework
{
    public interface ICommandBar
    {
    }
}
