using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.FOG2DTools.ResultAnalysis
{
    /// <summary>
    /// Asks for the 2D result, the building layer, and where and under which name the hazard map is
    /// written. Without a geodatabase a scratch workspace is used, without a name one is made up.
    /// </summary>
    public class FrmFloodHazardAnalyser : Fog2DToolDialog
    {
        private readonly Fog2DItemSelectionContol cmbResult;
        private readonly ComboBox cmbBuildingLayer;
        private readonly FolderPathControl folderPathWorkspace;
        private readonly TextBox txtResultName;

        public FrmFloodHazardAnalyser(IFogStructure structure)
        {
            Text = "Flood hazard map";

            cmbResult = Create2DItemSelection(structure.Project, ItemType.ResultItem);
            cmbBuildingLayer = CreateLayerComboBox(GetMapFeatureLayers(esriGeometryType.esriGeometryPolygon));
            folderPathWorkspace = new FolderPathControl { Description = "Geodatabase of the hazard map", Height = 24 };
            txtResultName = new TextBox();

            AddRow("2D result", cmbResult);
            AddRow("Building layer", cmbBuildingLayer);
            AddRow("Output geodatabase (optional)", folderPathWorkspace);
            AddRow("Output name (optional)", txtResultName);
        }

        public string Result2DName
        {
            get { return (string)cmbResult.GetSelectedValue(); }
        }

        public IFeatureLayer BuildingLayer
        {
            get { return GetSelectedLayer(cmbBuildingLayer); }
        }

        /// <summary>
        /// The chosen geodatabase, opened; null when none is chosen.
        /// </summary>
        public IWorkspace ResultWorkspace
        {
            get
            {
                return string.IsNullOrEmpty(folderPathWorkspace.Text)
                    ? null
                    : GdbUtils.OpenWorkspaceFromFile(folderPathWorkspace.Text);
            }
        }

        public string ResultName
        {
            get { return txtResultName.Text.Trim(); }
        }

        protected override string ValidateInput()
        {
            if (string.IsNullOrEmpty(Result2DName) || BuildingLayer == null)
            {
                return "Choose the 2D result and the building layer.";
            }
            return null;
        }
    }
}
