// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IPropertySupport).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPropertySupport
    {
        bool Applies(object pUnk);
        object Apply(object newObject);
        bool CanApply(object pUnk);
        object get_Current(object pUnk);
    }
}
