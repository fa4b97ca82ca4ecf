// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IComEmbeddedPropertyPage).
namespace ESRI.ArcGIS.Framework
{
    public interface IComEmbeddedPropertyPage
    {
        object CreateCompatibleObject(object kind);
        void QueryObject(object theObject);
    }
}
