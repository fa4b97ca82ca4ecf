/*
 * Id adapter that identifies nothing. It creates string ids whose Id stays unset, never fills them
 * from rows, and returns plain query filters for both searches.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public class DummyIdAdapterForExport : IIdAdapterForExport
    {
        public IFogUniqueRowId CreateRowId()
        {
            return new StringUniqueRowId();
        }

        /// <summary>
        /// Left empty, so rowId keeps a null Id. StringUniqueRowId treats two null Ids as equal.
        /// </summary>
        public void ReadTargetIdValue(IRowBuffer row, IFogUniqueRowId rowId)
        {
        }

        public IQueryFilter CreateMainSearchFilter()
        {
            return GdbUtils.CreateQueryFilter();
        }

        public IQueryFilter CreateTargetIdIterationFilter()
        {
            return GdbUtils.CreateQueryFilter();
        }

        public void ReadSourceIdValue(IRowBuffer row, IFogUniqueRowId rowId)
        {
        }
    }
}
