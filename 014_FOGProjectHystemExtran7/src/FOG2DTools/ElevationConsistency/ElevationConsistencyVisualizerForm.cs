/*
 * Lets the user pick a 2D model item and any mix of three coupling node kinds, all ticked at
 * first. The caller reads the choices through the read-only properties after OK. The base dialog
 * calls ValidateInput on OK and keeps the dialog open with a warning until a model is chosen and
 * at least one kind stays ticked.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.ElevationConsistency
{
    /// <summary>
    /// Asks for the 2D model and which coupling nodes (manholes, outlets, inlets) have their
    /// elevations compared with the model's cells.
    /// </summary>
    public class ElevationConsistencyVisualizerForm : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbModel;
        private readonly CheckBox chkManholes;
        private readonly CheckBox chkOutlets;
        private readonly CheckBox chkInlets;

        public ElevationConsistencyVisualizerForm(IFogProject project)
        {
            Text = "Elevation consistency";

            // Lists only the project's model items, not its results or rain series.
            cmbModel = Create2DItemSelection(project, ItemType.ModelItem);
            chkManholes = new CheckBox { Text = "Coupling manholes", AutoSize = true, Checked = true };
            chkOutlets = new CheckBox { Text = "Outlets", AutoSize = true, Checked = true };
            chkInlets = new CheckBox { Text = "Inlets", AutoSize = true, Checked = true };

            AddRow("2D model", cmbModel);
            AddRow(chkManholes);
            AddRow(chkOutlets);
            AddRow(chkInlets);
        }

        public string ModelName
        {
            get { return (string)cmbModel.GetSelectedValue(); }
        }

        public bool CheckManholes
        {
            get { return chkManholes.Checked; }
        }

        public bool CheckOutlets
        {
            get { return chkOutlets.Checked; }
        }

        public bool CheckInlets
        {
            get { return chkInlets.Checked; }
        }

        protected override string ValidateInput()
        {
            // The model is tested first, so with no model and no kinds ticked only the model
            // message appears.
            if (string.IsNullOrEmpty(ModelName))
            {
                return "Choose a 2D model.";
            }
            // Unticking all three boxes is the only way this second message is reached.
            return CheckManholes || CheckOutlets || CheckInlets ? null : "Choose at least one kind of coupling node.";
        }
    }
}
