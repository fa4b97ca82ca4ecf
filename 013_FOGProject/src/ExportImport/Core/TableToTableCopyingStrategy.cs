/*
 * Holds the filters, copying strategy and progress bar that table copy passes share, and checks
 * them before a pass starts.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core
{
    public abstract class TableToTableCopyingStrategy
    {
        public IFogInsertUpdateSortingFilter SortingFilter { get; set; }

        public IFogSingleRowFilter RowFilter { get; set; }

        public IFogRowCopyingStrategy CopyingStrategy { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Sorting filter and copying strategy are required. The progress bar and row filter fall
        /// back to do-nothing defaults, so subclasses can rely on all four being set after this
        /// call.
        /// </summary>
        protected virtual void Validate()
        {
            if (SortingFilter == null)
            {
                throw new System.InvalidOperationException("SortingFilter is not specified");
            }

            if (CopyingStrategy == null)
            {
                throw new System.InvalidOperationException("CopyingStrategy is not specified"); 
            }

            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }

            if (RowFilter == null)
            {
                RowFilter = new DummySingleRowFilter();
            }
        }

        protected bool IsIncorrectRow(IRow sourceRow)
        {
            // Inverted so callers can skip rejected rows with a plain continue.
            return RowFilter.IsCorrectRow(sourceRow) == false;
        }
    }
}
