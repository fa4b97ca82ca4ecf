/*
 * Sorting filter that sends every row to the insert pass and none to the update pass, whatever its
 * id.
 */
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class FogAlwaysInsertSortingFilter : IFogInsertUpdateSortingFilter
    {
        public bool CantUpdateEntity(IFogUniqueRowId id)
        {
            return true;
        }

        public bool CantInsertEntity(IFogUniqueRowId rowId)
        {
            return false;
        }
    }
}
