/*
 * Copies a source row into either a full row buffer or a partial row buffer by handing it to one
 * of two copiers. Each copier is created on first use from the shared matching context and reused
 * for later rows. No projector is set here, so each copier keeps the default it builds in its own
 * constructor.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class FogImportRowCopyingStrategy : FogRowCopyingStrategy
    {
        public FogImportRowCopyingStrategy(
            IMappedRowValueMatchingContext matchingContext, IFogElement targetElement)
        {
            if (matchingContext == null)
            {
                throw new ArgumentNullException("matchingContext");
            }

            if (targetElement == null)
            {
                throw new ArgumentNullException("targetElement");
            }

            MatchingContext = matchingContext;
            TargetElement = targetElement;
        }

        public IFogElement TargetElement { get; private set; }

        public IMappedRowValueMatchingContext MatchingContext { get; private set; }

        private RowCopierToRow CopierToRow { get; set; }

        private RowCopierToPartialRowBuffer CopierToPartialRowBuffer { get; set; }

        public override void CopyValues(IRow sourceRow, IRowBuffer targetRow)
        {
            // Built once and reused, so copying many rows does not create a new copier per row.
            if (CopierToRow == null)
            {
                CopierToRow = new RowCopierToRow(MatchingContext);
            }

            CopierToRow.CopyValues(sourceRow, targetRow);
        }

        public override void CopyValues(IRow sourceRow, IFogPartialRowBuffer targetRowBuffer)
        {
            if (CopierToPartialRowBuffer == null)
            {
                CopierToPartialRowBuffer = new RowCopierToPartialRowBuffer(MatchingContext);
            }

            CopierToPartialRowBuffer.CopyValues(sourceRow, targetRowBuffer);
        }
    }
}
