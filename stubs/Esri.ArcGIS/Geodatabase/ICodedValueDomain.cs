// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ICodedValueDomain).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface ICodedValueDomain
    {
        int CodeCount { get; }
        string get_Name(int Index);
        object get_Value(int Index);
        IndexedProperty<int, string> Name { get; }
        IndexedProperty<int, object> Value { get; }
        void AddCode(object Value, string Name);
        void DeleteCode(object Value);
    }
}
