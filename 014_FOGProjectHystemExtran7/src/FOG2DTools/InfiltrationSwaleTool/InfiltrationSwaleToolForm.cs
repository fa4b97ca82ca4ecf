/*
 * Builds its lists from the polygon feature layers of the focused map and from two tables of the
 * project structure, keyed "RunoffParameters" and "Groundtypes". Choosing a layer refills the
 * elevation change list with that layer's double fields, so the field list always matches the
 * selected layer. After OK the caller reads the layer, the field name and two ids. ValidateInput
 * allows OK only when all four are set.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.InfiltrationSwaleTool
{
    /// <summary>
    /// Asks for the polygon layer of the swales, its field of the elevation change, and the runoff
    /// parameter set and 2D ground class the swale areas get.
    /// </summary>
    public class InfiltrationSwaleToolForm : Fog2DToolDialog
    {
        private readonly ComboBox cmbLayer;
        private readonly ComboBox cmbElevationChange;
        private readonly FOGTableFieldControl cmbRunoffParameterSet;
        private readonly FOGTableFieldControl cmbGroundClass2D;

        public InfiltrationSwaleToolForm(IFogStructure structure)
        {
            Text = "Infiltration swales";

            // Only layers with a feature class are listed, and the first is preselected when any
            // exist.
            cmbLayer = CreateLayerComboBox(GetMapFeatureLayers(esriGeometryType.esriGeometryPolygon));
            cmbElevationChange = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbRunoffParameterSet = CreateIdComboBox(structure["RunoffParameters"]);
            cmbGroundClass2D = CreateIdComboBox(structure["Groundtypes"]);
            // False means no empty entry, so a layer with at least one double field always has a
            // field selected.
            cmbLayer.SelectedIndexChanged += (sender, e) => FillFieldComboBox(cmbElevationChange, PolygonLayer, false, esriFieldType.esriFieldTypeDouble);

            AddRow("Polygon layer", cmbLayer);
            AddRow("Elevation change", cmbElevationChange);
            AddRow("Runoff parameter set", cmbRunoffParameterSet);
            AddRow("2D ground class", cmbGroundClass2D);
            // Needed once by hand: the handler was attached after CreateLayerComboBox had already
            // selected the first layer, so that layer's fields would otherwise never be listed.
            FillFieldComboBox(cmbElevationChange, PolygonLayer, false, esriFieldType.esriFieldTypeDouble);
        }

        public IFeatureLayer PolygonLayer
        {
            get { return GetSelectedLayer(cmbLayer); }
        }

        public string MeasurementElevationChangeColumn
        {
            get { return GetSelectedField(cmbElevationChange); }
        }

        public string RunoffParameterSet
        {
            get { return cmbRunoffParameterSet.SelectedID; }
        }

        public string GroundClass2D
        {
            get { return cmbGroundClass2D.SelectedID; }
        }

        /// <summary>
        /// A list of the ids of the element's rows.
        /// </summary>
        private static FOGTableFieldControl CreateIdComboBox(IFogElement element)
        {
            int idIndex = element.Fields.FindESRIIndex(element.Fields.IDFieldName);
            var comboBox = new FOGTableFieldControl
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Table = element.ESRITable,
                IDFieldIndex = idIndex,
                ValueFieldIndex = idIndex
            };
            comboBox.FillValues();
            // The first id is preselected when the table has rows. With no rows nothing is
            // selected, and ValidateInput refuses an empty id.
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
            return comboBox;
        }

        protected override string ValidateInput()
        {
            // A layer without double fields leaves the field list empty, so GetSelectedField
            // returns null and this message appears.
            if (PolygonLayer == null || MeasurementElevationChangeColumn == null)
            {
                return "Choose a polygon layer and its field of the elevation change.";
            }
            // Checked after the layer, so a missing layer is reported before a missing id.
            if (string.IsNullOrEmpty(RunoffParameterSet) || string.IsNullOrEmpty(GroundClass2D))
            {
                return "Choose a runoff parameter set and a 2D ground class.";
            }
            return null;
        }
    }
}
