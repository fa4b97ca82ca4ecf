// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IPropertySet).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IPropertySet
    {
        int Count { get; }
        object GetProperty(string Name);
        void SetProperty(string Name, object Value);
        void RemoveProperty(string Name);
        bool IsEqual(IPropertySet PropertySet);
        void GetAllProperties(out object names, out object values);
    }
}
