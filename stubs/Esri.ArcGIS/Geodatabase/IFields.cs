// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFields).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int Index);
        IndexedProperty<int, IField> Field { get; }
        int FindField(string Name);
        int FindFieldByAliasName(string Name);
    }
}
