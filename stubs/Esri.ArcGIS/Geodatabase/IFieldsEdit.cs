// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFieldsEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFieldsEdit : IFields
    {
        new int FieldCount { get; set; }
        int FieldCount_2 { set; }
        void AddField(IField Field);
        void set_Field(int Index, IField Field);
        void DeleteAllFields();
        void DeleteField(IField Field);
    }
}
