// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IApplication).
namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
    }
}
