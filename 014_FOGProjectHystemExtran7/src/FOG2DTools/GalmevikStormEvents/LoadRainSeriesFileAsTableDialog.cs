using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// Asks for the 2D rain series file to read, the geodatabase and the name of the table the
    /// series are written to.
    /// </summary>
    public class LoadRainSeriesFileAsTableDialog : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbRainFile;
        private readonly FolderPathControl folderPathGeodatabase;
        private readonly TextBox txtTableName;

        public LoadRainSeriesFileAsTableDialog(IFogProject project)
        {
            Text = "Load rain series file as table";

            cmbRainFile = Create2DItemSelection(project, ItemType.RainSeriesItem);
            folderPathGeodatabase = new FolderPathControl { Description = "Geodatabase", Height = 24 };
            txtTableName = new TextBox();

            AddRow("Rain series file", cmbRainFile);
            AddRow("Geodatabase", folderPathGeodatabase);
            AddRow("Table name", txtTableName);
        }

        /// <summary>
        /// Name of the rain series file in the 2D workspace, without its extension.
        /// </summary>
        public string RainFileName
        {
            get { return (string)cmbRainFile.GetSelectedValue(); }
        }

        public string GeodatabasePath
        {
            get { return folderPathGeodatabase.Text; }
        }

        public string TableName
        {
            get { return txtTableName.Text.Trim(); }
        }

        protected override string ValidateInput()
        {
            if (string.IsNullOrEmpty(RainFileName) || string.IsNullOrEmpty(GeodatabasePath) || string.IsNullOrEmpty(TableName))
            {
                return "Choose the rain series file and the geodatabase, and name the table.";
            }
            return null;
        }
    }
}
