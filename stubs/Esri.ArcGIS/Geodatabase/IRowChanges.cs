// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRowChanges).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowChanges
    {
        bool get_ValueChanged(int Index);
        object get_OriginalValue(int Index);
        IndexedProperty<int, bool> ValueChanged { get; }
        IndexedProperty<int, object> OriginalValue { get; }
    }
}
