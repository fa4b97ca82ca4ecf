/*
 * Deletes the connections selected by a where clause.
 */
namespace FOG.Interfaces
{
	public interface IFogConnectionRowDataset2
	{
		void DeleteConnectionsByQueryInvariant(string whereClause);
	}
}
