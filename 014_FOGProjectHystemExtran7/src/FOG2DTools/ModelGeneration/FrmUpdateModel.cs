/*
 * Builds a dialog that offers the project's 2D model items in a selection control and a text box
 * for the name of the updated model, and exposes both through properties. ValidateInput returns a
 * message for the first failing check. It returns null once both values are given and the trimmed
 * name holds no character from Path.GetInvalidFileNameChars.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration
{
    /// <summary>
    /// Asks for the 2D model to update and the name of the updated model.
    /// </summary>
    public class FrmUpdateModel : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbExistingModel;
        private readonly TextBox txtNewModelName;

        public FrmUpdateModel(IFogProject project)
        {
            Text = "Update 2D model";

            cmbExistingModel = Create2DItemSelection(project, ItemType.ModelItem);
            txtNewModelName = new TextBox();
            AddRow("2D model", cmbExistingModel);
            AddRow("Name of the updated model", txtNewModelName);
        }

        public string ExistingModelName
        {
            get { return (string)cmbExistingModel.GetSelectedValue(); }
        }

        public string NewModelName
        {
            get { return txtNewModelName.Text.Trim(); }
        }

        protected override string ValidateInput()
        {
            if (string.IsNullOrEmpty(ExistingModelName) || string.IsNullOrEmpty(NewModelName))
            {
                return "Choose the 2D model and name the updated model.";
            }
            // For example, "Model/2" contains '/' and is rejected here. " Model 2 " passes,
            // because NewModelName has already trimmed the outer spaces.
            if (NewModelName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
            {
                return "The model name holds characters a folder name cannot hold.";
            }
            return null;
        }
    }
}
