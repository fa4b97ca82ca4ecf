using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    /// <summary>
    /// Asks for the 2D model to load, the number of elevation classes of its layer and whether a
    /// layer of its small cells is added.
    /// </summary>
    public class LoadModelShapefileForm : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbModel;
        private readonly NumericUpDown numNumberOfClasses;
        private readonly CheckBox chkSmallTriangles;

        public LoadModelShapefileForm(IFogProject project)
            : this(project, null)
        {
        }

        /// <summary>
        /// The given model is listed and selected.
        /// </summary>
        public LoadModelShapefileForm(IFogProject project, string modelName)
        {
            Text = "Load 2D model";

            cmbModel = Create2DItemSelection(project, ItemType.ModelItem, modelName);
            numNumberOfClasses = new NumericUpDown { Minimum = 1M, Maximum = 256M, Value = 10M };
            chkSmallTriangles = new CheckBox { Text = "Add a layer of the small cells", AutoSize = true };
            AddRow("2D model", cmbModel);
            AddRow("Number of elevation classes", numNumberOfClasses);
            AddRow(chkSmallTriangles);
        }

        public string ModelName
        {
            get { return (string)cmbModel.GetSelectedValue(); }
        }

        public int NumberOfClasses
        {
            get { return (int)numNumberOfClasses.Value; }
        }

        public bool CreateLayerWithSmallTriangles
        {
            get { return chkSmallTriangles.Checked; }
        }

        protected override string ValidateInput()
        {
            return string.IsNullOrEmpty(ModelName) ? "Choose a 2D model." : null;
        }
    }
}
