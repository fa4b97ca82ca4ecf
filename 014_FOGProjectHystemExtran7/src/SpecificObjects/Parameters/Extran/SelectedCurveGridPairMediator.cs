/*
 * Turns a network item picked in one grid of a grid pair into a new report curve. The curve is
 * created by the Extran parameter set's selected-curves dataset, then copied the item's id and
 * node flag and linked to the dataset's current editable parent.
 */
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal class SelectedCurveGridPairMediator : SelectionGridAdaptablePairMediator<IHe7ReportCurve, IHe7NetworkItemForSelection>
    {
        public IFogParameterSet ParameterSet { get; set; }

        private He7ReportCurveDataset ReportCurveDataset
        {
            // ParameterSet must be set and must implement IHe7ExtranParameterSet, or the cast
            // throws; the "as" gives null if the dataset is of another type.
            get { return ((IHe7ExtranParameterSet)ParameterSet).SelectedReportCurvesDataset as He7ReportCurveDataset; }
        }

        protected override IHe7ReportCurve ConvertToSelected(IHe7NetworkItemForSelection origin)
        {
            IHe7ReportCurve newItem = ReportCurveDataset.CreateNewItem();
            
            newItem.ItemName = origin.ItemId;
            newItem.IsNode = origin.IsNode;
            // Links the new curve to the parent whose items are currently being edited.
            newItem.ParameterSetId = ReportCurveDataset.EditableParentId;

            return newItem;
        }
    }
}
