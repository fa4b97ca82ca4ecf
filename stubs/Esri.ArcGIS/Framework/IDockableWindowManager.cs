// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDockableWindowManager).
namespace ESRI.ArcGIS.Framework
{
    public interface IDockableWindowManager
    {
    }
}
