// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (ICommandItem).
namespace ESRI.ArcGIS.Framework
{
    public interface ICommandItem
    {
    }
}
