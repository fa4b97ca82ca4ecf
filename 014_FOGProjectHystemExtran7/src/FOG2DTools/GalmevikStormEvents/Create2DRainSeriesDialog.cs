/*
 * Gathers the inputs for creating a 2D rain series: a geodatabase folder path, a 2D model item, a
 * typed file name and one of three calculation methods. Each property reads straight from its
 * control. OK is refused until the path, the model and the trimmed file name are all non-empty.
 * The method needs no check because its list is preset.
 */
using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// Asks for the GALMEVIK raster geodatabase, the 2D model, the name of the rain series file
    /// to write and the calculation method.
    /// </summary>
    public class Create2DRainSeriesDialog : Fog2DToolDialog
    {
        private readonly FolderPathControl folderPathGeodatabase;
        private readonly Fog2DItemSelectionContol cmbModel;
        private readonly TextBox txtRainSeriesFile;
        private readonly ComboBox cmbCalculationMethod;

        public Create2DRainSeriesDialog(IFogProject project)
        {
            Text = "Create 2D rain series";

            folderPathGeodatabase = new FolderPathControl { Description = "GALMEVIK raster geodatabase", Height = 24 };
            cmbModel = Create2DItemSelection(project, ItemType.ModelItem);
            txtRainSeriesFile = new TextBox();
            cmbCalculationMethod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The enum values themselves are the items, so the list shows their names and
            // CalculationMethod casts SelectedItem straight back without any lookup.
            cmbCalculationMethod.Items.AddRange(new object[]
            {
                ERainseriesCalculationMethod.SimpleFog82,
                ERainseriesCalculationMethod.Simple,
                ERainseriesCalculationMethod.FullIntersection
            });
            // DropDownList style only lets the user switch to another listed item, so after this
            // preset the cast in CalculationMethod always gets one of the three values.
            cmbCalculationMethod.SelectedItem = ERainseriesCalculationMethod.Simple;

            AddRow("GALMEVIK geodatabase", folderPathGeodatabase);
            AddRow("2D model", cmbModel);
            AddRow("Rain series file", txtRainSeriesFile);
            AddRow("Calculation method", cmbCalculationMethod);
        }

        public string GalmevikGeodatabasePath
        {
            // The path is returned as typed. Only emptiness is tested in ValidateInput, not
            // whether the folder exists.
            get { return folderPathGeodatabase.Text; }
        }

        public string ModelName
        {
            get { return (string)cmbModel.GetSelectedValue(); }
        }

        /// <summary>
        /// Name of the rain series file in the 2D workspace, without its extension.
        /// </summary>
        public string RainSeriesFile
        {
            // Trimming turns a name of only spaces into an empty string, which ValidateInput
            // rejects. Inner spaces are kept.
            get { return txtRainSeriesFile.Text.Trim(); }
        }

        public ERainseriesCalculationMethod CalculationMethod
        {
            get { return (ERainseriesCalculationMethod)cmbCalculationMethod.SelectedItem; }
        }

        protected override string ValidateInput()
        {
            // One combined test gives one message whichever of the three inputs is missing.
            if (string.IsNullOrEmpty(GalmevikGeodatabasePath) || string.IsNullOrEmpty(ModelName) || string.IsNullOrEmpty(RainSeriesFile))
            {
                return "Choose the geodatabase and the 2D model, and name the rain series file.";
            }
            return null;
        }
    }
}
