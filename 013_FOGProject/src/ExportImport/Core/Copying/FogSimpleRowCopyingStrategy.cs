/*
 * Copies a source row into a full or partial row buffer through lazily created copiers. The
 * copiers share one matching context and one geometry projector. The projector is fixed at
 * construction and defaults to FogSimpleGeometryProjector when none is passed. It is pushed into
 * each copier when that copier is created.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class FogSimpleRowCopyingStrategy : FogRowCopyingStrategy
    {
        public FogSimpleRowCopyingStrategy(
            IMappedRowValueMatchingContext matchingContext, 
            IFogGeometryProjector projector = null)
        {
            if (matchingContext == null)
            {
                throw new ArgumentNullException("matchingContext");
            }

            MatchingContext = matchingContext;
            // Passing FogKeepGeometryCoordinatesProjector instead keeps the coordinates and only
            // assigns the target's spatial reference.
            Projector = projector ?? new FogSimpleGeometryProjector();
        }

        public IMappedRowValueMatchingContext MatchingContext { get; }

        public IFogGeometryProjector Projector { get; }

        private RowCopierToRow CopierToRow { get; set; }

        private RowCopierToPartialRowBuffer CopierToPartialRowBuffer { get; set; }

        public override void CopyValues(IRow sourceRow, IRowBuffer targetRowBuffer)
        {
            // Built once per strategy and reused for every row. Both copiers get the same
            // projector.
            if (CopierToRow == null)
            {
                CopierToRow = new RowCopierToRow(MatchingContext)
                {
                    Projector = Projector
                };
            }

            CopierToRow.CopyValues(sourceRow, targetRowBuffer);
        }

        public override void CopyValues(IRow sourceRow, IFogPartialRowBuffer targetRow)
        {
            if (CopierToPartialRowBuffer == null)
            {
                CopierToPartialRowBuffer = new RowCopierToPartialRowBuffer(MatchingContext)
                {
                    Projector = Projector
                };
            }

            CopierToPartialRowBuffer.CopyValues(sourceRow, targetRow);
        }
    }
}
