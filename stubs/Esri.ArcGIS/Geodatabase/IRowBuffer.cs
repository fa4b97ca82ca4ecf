// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRowBuffer).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowBuffer
    {
        IFields Fields { get; }
        object get_Value(int Index);
        void set_Value(int Index, object Value);
        IndexedProperty<int, object> Value { get; }
    }
}
