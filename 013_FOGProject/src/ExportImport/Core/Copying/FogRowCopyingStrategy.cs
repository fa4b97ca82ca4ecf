/*
 * Abstract base declaring the two targets a copying strategy must handle: a full row buffer and a
 * partial row buffer.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public abstract class FogRowCopyingStrategy : IFogRowCopyingStrategy
    {
        public abstract void CopyValues(IRow sourceRow, IRowBuffer targetRowBuffer);

        public abstract void CopyValues(IRow sourceRow, IFogPartialRowBuffer targetRow);
    }
}
