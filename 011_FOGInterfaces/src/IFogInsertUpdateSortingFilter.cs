/*
 * Tells whether an entity with a given unique row ID may not be inserted or updated.
 */
namespace FOG.Interfaces
{
    public interface IFogInsertUpdateSortingFilter
	{		
        bool CantInsertEntity(IFogUniqueRowId rowId);

        bool CantUpdateEntity(IFogUniqueRowId id);
	}
}
