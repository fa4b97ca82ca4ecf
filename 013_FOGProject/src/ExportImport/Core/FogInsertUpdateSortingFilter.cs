/*
 * Splits rows between insert and update by whether their id was registered as existing. Registered
 * ids may only be updated, and all other ids may only be inserted.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class FogInsertUpdateSortingFilter : IFogInsertUpdateSortingFilter
    {
        public FogInsertUpdateSortingFilter()
        {
            ExistingIds = new HashSet<IFogUniqueRowId>();
        }

        private HashSet<IFogUniqueRowId> ExistingIds { get; set; }

        public void RegisterExistingId(IFogUniqueRowId rowId)
        {
            // Set membership uses the id's Equals and GetHashCode, so two id objects with equal
            // values count as one.
            if (ExistingIds.Contains(rowId) == false)
            {
                ExistingIds.Add(rowId);
            }
        }

        public virtual bool CantInsertEntity(IFogUniqueRowId rowId)
        {
            // A null id can be inserted but never updated, because CantUpdateEntity also rejects
            // null.
            return rowId != null && ExistingIds.Contains(rowId);
        }

        public virtual bool CantUpdateEntity(IFogUniqueRowId id)
        {
            return id == null || ExistingIds.Contains(id) == false;
        }
    }
}
