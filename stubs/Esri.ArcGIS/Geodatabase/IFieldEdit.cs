// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFieldEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFieldEdit : IField
    {
        new string Name { get; set; }
        new string AliasName { get; set; }
        new esriFieldType Type { get; set; }
        new int Length { get; set; }
        new int Precision { get; set; }
        new int Scale { get; set; }
        new bool IsNullable { get; set; }
        new bool Required { get; set; }
        new bool Editable { get; set; }
        new object DefaultValue { get; set; }
        new IDomain Domain { get; set; }
        new bool DomainFixed { get; set; }
        new IGeometryDef GeometryDef { get; set; }
        string Name_2 { set; }
        string AliasName_2 { set; }
        esriFieldType Type_2 { set; }
        int Length_2 { set; }
        int Precision_2 { set; }
        int Scale_2 { set; }
        bool IsNullable_2 { set; }
        bool Required_2 { set; }
        bool Editable_2 { set; }
        object DefaultValue_2 { set; }
        IDomain Domain_2 { set; }
        IGeometryDef GeometryDef_2 { set; }
    }
}
