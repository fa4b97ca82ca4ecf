/*
 * Copier that stores each matched value in a partial row buffer by target field index, instead of
 * writing to a geodatabase row.
 */
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class RowCopierToPartialRowBuffer : AbstractRowCopier<IFogPartialRowBuffer>
    {
        public RowCopierToPartialRowBuffer(IMappedRowValueMatchingContext matchingContext)
            : base(matchingContext)
        {
        }

        protected override void SetTargetRowValue(IFogPartialRowBuffer targetRow, int targetIndex, object sourceValue)
        {
            targetRow[targetIndex] = sourceValue;
        }
    }
}
