/*
 * Grid strategy for the report curves of the Extran item in CurrentItem, with rows drawn from the
 * selected-curves dataset of ParameterSet. Both properties must be set before UpdateValues runs.
 * UpdateValues reloads the dataset's editable items for that item and rebinds the grid. A nested
 * checker tracks which item names are already used, keeping nodes and pipes in separate sets.
 */
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves;
using FOG.Project.Objects.Row;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal class SelectedCurveTableStrategy : SimpleRowProvidersGridStrategy<IHe7ReportCurve>
    {
        public SelectedCurveTableStrategy()
        {
            UniquenessChecker = new NewItemUniquenessChecker();
        }

        public IFogParameterSet ParameterSet { get; set; }

        private He7ReportCurveDataset ReportCurveDataset
        {
            get { return ((IHe7ExtranParameterSet)ParameterSet).SelectedReportCurvesDataset as He7ReportCurveDataset; }
        }

        public IHe7Extran CurrentItem { get; set; }

        /// <summary>
        /// The grid is unbound first, the editable items are reconciled and reloaded for
        /// CurrentItem, and then the grid is rebound. The name sets are rebuilt last, from the
        /// freshly loaded items.
        /// </summary>
        public override void UpdateValues()
        {
            DataGrid.DataSource = null;

            ReportCurveDataset.ReconcileEditableItems();
            ReportCurveDataset.InitializeEditableItemsForParent(CurrentItem);
            AssignNewDataSource();

            ((NewItemUniquenessChecker)UniquenessChecker).UpdateLists(ReportCurveDataset.EditableItems);
        }

        /// <summary>
        /// The copy is a new wrapper around the same row object.
        /// </summary>
        protected override IHe7ReportCurve CreateCopy(IHe7ReportCurve item)
        {
            return new He7ReportCurve(item.Row);
        }

        protected override IFogRowProviderCollection<IHe7ReportCurve> EditableItems
        {
            get { return ReportCurveDataset.EditableItems; }
        }

        protected override IHe7ReportCurve CreateNewItem()
        {
            return ReportCurveDataset.CreateNewItem();
        }

        /// <summary>
        /// Node names and pipe names are checked separately, so a node "A1" and a pipe "A1" do not
        /// clash.
        /// </summary>
        private class NewItemUniquenessChecker : INewItemUniquenessChecker<IHe7ReportCurve>
        {
            private readonly HashSet<string> m_manholeIds = new HashSet<string>();
            private readonly HashSet<string> m_pipeIds = new HashSet<string>();

            public bool IsUnique(IHe7ReportCurve item)
            {
                return item.IsNode ? !m_manholeIds.Contains(item.ItemName) : !m_pipeIds.Contains(item.ItemName);
            }

            public void UpdateLists(IEnumerable<IHe7ReportCurve> existingItems)
            {
                m_manholeIds.Clear();
                m_pipeIds.Clear();

                // Deleted items are skipped, so the name of a deleted curve counts as free again.
                foreach (var item in existingItems.WithoutDeletedItems())
                {
                    Add(item);
                }
            }

            public void Add(IHe7ReportCurve item)
            {
                if (item.IsNode)
                {
                    if (!m_manholeIds.Contains(item.ItemName))
                        m_manholeIds.Add(item.ItemName);
                }
                else
                {
                    if (!m_pipeIds.Contains(item.ItemName))
                        m_pipeIds.Add(item.ItemName);
                }
            }

            public void Remove(IHe7ReportCurve item)
            {
                // Removing a name that is not in the set leaves both sets unchanged.
                if (item.IsNode)
                    m_manholeIds.Remove(item.ItemName);
                else
                    m_pipeIds.Remove(item.ItemName);
            }
        }
    }
}
