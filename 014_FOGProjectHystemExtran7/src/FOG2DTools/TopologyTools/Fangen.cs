/*
 * Builds a snapping dialog with two drop-down lists of map feature layers and a distance spinner.
 * The lists start empty and are filled only by Init. Init must run before the dialog is shown, or
 * both lists stay empty and validation cannot pass. Both lists receive the same layers, so one
 * layer can be chosen as both input and target. ValidateInput requires a feature class from each
 * list and a distance above zero.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// Snapping: asks for the layer whose vertices are moved, the layer they are snapped to and
    /// the snap distance.
    /// </summary>
    public class Fangen : Fog2DToolDialog
    {
        private readonly ComboBox cmbInputLayer;
        private readonly ComboBox cmbTargetLayer;
        private readonly NumericUpDown numDistance;

        public Fangen()
        {
            Text = "Snap";

            cmbInputLayer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbTargetLayer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // The spinner allows 0 to 1000 with three decimals. A value of 0 can be entered, but
            // ValidateInput rejects it.
            numDistance = new NumericUpDown { DecimalPlaces = 3, Minimum = 0M, Maximum = 1000M, Increment = 0.01M, Value = 0.1M };
            AddRow("Layer to snap", cmbInputLayer);
            AddRow("Snap to layer", cmbTargetLayer);
            AddRow("Snap distance [m]", numDistance);
        }

        /// <summary>
        /// Lists the feature layers of the map in both layer lists.
        /// </summary>
        public void Init(IFogStructure structure)
        {
            var layers = GetMapFeatureLayers();
            FillLayerComboBox(cmbInputLayer, layers);
            FillLayerComboBox(cmbTargetLayer, layers);
        }

        public IFeatureClass InputFeatureClass
        {
            // The null-conditional operator yields null when no layer is selected instead of
            // throwing.
            get { return GetSelectedLayer(cmbInputLayer)?.FeatureClass; }
        }

        public IFeatureClass TargetFeatureClass
        {
            get { return GetSelectedLayer(cmbTargetLayer)?.FeatureClass; }
        }

        public double GeneralizationDistance
        {
            get { return (double)numDistance.Value; }
        }

        protected override string ValidateInput()
        {
            if (InputFeatureClass == null || TargetFeatureClass == null)
            {
                return "Choose the layer to snap and the layer to snap to.";
            }
            return numDistance.Value > 0M ? null : "The snap distance must be greater than zero.";
        }
    }
}
