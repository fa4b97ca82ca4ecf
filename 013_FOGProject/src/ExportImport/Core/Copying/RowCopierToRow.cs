/*
 * Copier that writes each matched value into a geodatabase row buffer at the target field index
 * through the GdbUtils value setter.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class RowCopierToRow : AbstractRowCopier<IRowBuffer>
    {
        public RowCopierToRow(IMappedRowValueMatchingContext matchingContext)
            : base(matchingContext)
        {
        }

        protected override void SetTargetRowValue(IRowBuffer targetRow, int targetIndex, object sourceValue)
        {
            GdbUtils.SetRowValue(targetRow, targetIndex, sourceValue);
        }
    }
}
