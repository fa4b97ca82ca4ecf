/*
 * Builds a dialog with a list of the map's polyline and polygon feature layers, a generalization
 * distance and a selected-features option. The option is enabled only while the chosen layer has
 * selected features; this is checked once at construction and again on each layer change.
 * ApplyOnSelectionOnly is true only when the box is both enabled and checked. ValidateInput
 * requires a layer and a distance above zero.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Asks for the polyline or polygon layer to simplify, the generalization distance and whether
    /// only the selected features are simplified.
    /// </summary>
    public class SimplifyGeometriesForm : Fog2DToolDialog
    {
        private readonly ComboBox cmbLayer;
        private readonly NumericUpDown numDistance;
        private readonly CheckBox chkSelectionOnly;

        public SimplifyGeometriesForm(IFogStructure structure)
        {
            Text = "Simplify geometries";

            cmbLayer = CreateLayerComboBox(GetMapFeatureLayers(esriGeometryType.esriGeometryPolyline, esriGeometryType.esriGeometryPolygon));
            numDistance = new NumericUpDown { DecimalPlaces = 2, Minimum = 0M, Maximum = 10000M, Increment = 0.1M, Value = 0.5M };
            chkSelectionOnly = new CheckBox { Text = "Selected features only", AutoSize = true };
            cmbLayer.SelectedIndexChanged += (sender, e) => UpdateSelectionOption();

            AddRow("Layer", cmbLayer);
            AddRow("Generalization distance [m]", numDistance);
            AddRow(chkSelectionOnly);
            // This call sets the check box for the layer chosen at construction, since the handler
            // only reacts to later changes of the selection.
            UpdateSelectionOption();
        }

        public IFeatureLayer FeatureLayer
        {
            get { return GetSelectedLayer(cmbLayer); }
        }

        public double GeneralizationDistance
        {
            get { return (double)numDistance.Value; }
        }

        public bool ApplyOnSelectionOnly
        {
            // Checking Enabled stops a box that was ticked for an earlier layer from applying
            // after a switch to a layer without selected features. For example, ticking the box
            // and then switching to such a layer gives false.
            get { return chkSelectionOnly.Enabled && chkSelectionOnly.Checked; }
        }

        /// <summary>
        /// The selection option is offered only for a layer with selected features.
        /// </summary>
        private void UpdateSelectionOption()
        {
            IFeatureLayer layer = FeatureLayer;
            chkSelectionOnly.Enabled = layer != null && layer.GetSelectedFeatureCount() > 0;
        }

        protected override string ValidateInput()
        {
            if (FeatureLayer == null)
            {
                return "Choose a polyline or polygon layer.";
            }
            return numDistance.Value > 0M ? null : "The generalization distance must be greater than zero.";
        }
    }
}
