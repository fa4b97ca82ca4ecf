/*
 * Returns a field associations factory for an integer database type code.
 */
namespace FOG.Interfaces
{
public interface IExternalDbFieldNames
{
	IAssociationsFactory GetDatabaseAssociations(int databaseType);
}
}
