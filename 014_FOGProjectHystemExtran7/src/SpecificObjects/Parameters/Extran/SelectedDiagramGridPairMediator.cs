/*
 * Turns a network item picked in one grid of a grid pair into a new report diagram. The diagram is
 * created by the Extran parameter set's selected-diagrams dataset, given the item's id and node
 * flag, and linked to the dataset's current editable parent.
 */
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal class SelectedDiagramGridPairMediator : SelectionGridAdaptablePairMediator<IHe7ReportDiagram, IHe7NetworkItemForSelection>
    {
        public IFogParameterSet ParameterSet { get; set; }

        private He7ReportDiagramDataset ReportDiagramDataset
        {
            // ParameterSet must be set and must implement IHe7ExtranParameterSet, or the cast
            // throws; the "as" gives null if the dataset is of another type.
            get { return ((IHe7ExtranParameterSet)ParameterSet).SelectedReportDiagramsDataset as He7ReportDiagramDataset; }
        }

        protected override IHe7ReportDiagram ConvertToSelected(IHe7NetworkItemForSelection origin)
        {
            IHe7ReportDiagram newItem = ReportDiagramDataset.CreateNewItem();
            
            newItem.ItemName = origin.ItemId;
            newItem.IsNode = origin.IsNode;
            // Links the new diagram to the parent whose items are currently being edited.
            newItem.ParameterSetId = ReportDiagramDataset.EditableParentId;

            return newItem;
        }
    }
}
