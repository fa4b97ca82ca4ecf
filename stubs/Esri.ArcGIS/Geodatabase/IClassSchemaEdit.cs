// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IClassSchemaEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IClassSchemaEdit
    {
        void AlterAliasName(string Name);
        void AlterFieldAliasName(string FieldName, string AliasName);
        void AlterDomain(string FieldName, IDomain Domain);
        void AlterDefaultValue(string FieldName, object Value);
    }
}
