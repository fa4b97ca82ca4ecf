// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISQLSyntax).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISQLSyntax
    {
        string GetFunctionName(esriSQLFunctionName sqlFunc);
        string GetSpecialCharacter(esriSQLSpecialCharacters sqlSC);
        string QualifyColumnName(string tableName, string ColumnName);
        string QualifyTableName(string dbName, string ownerName, string tableName);
        void ParseColumnName(string FullName, out string dbName, out string ownerName, out string tableName, out string ColumnName);
        void ParseTableName(string FullName, out string dbName, out string ownerName, out string tableName);
        bool GetIdentifierCase();
        bool GetDelimitedIdentifierCase();
        string GetInvalidCharacters();
        string GetInvalidStartingCharacters();
    }
}
