/*
 * Builds a dialog that picks a polyline layer of the map and, from that layer's fields, four
 * double fields (start and end elevation, width, measure length) and one string field for the
 * name. Choosing a layer refills all five field lists through FillFieldLists, which the
 * constructor also calls once after the rows are added. The properties read the current selections
 * on demand. ValidateInput returns a message until the layer and the four numeric fields are
 * chosen, and null once they are.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.FOG2DTools.TrenchTool
{
    /// <summary>
    /// Asks for the polyline layer of the trench axes and the fields that hold each trench's start
    /// and end elevation, width, measure length and, optionally, name.
    /// </summary>
    public class TrenchToolForm : Fog2DToolDialog
    {
        private readonly ComboBox cmbLayer;
        private readonly ComboBox cmbElevationStart;
        private readonly ComboBox cmbElevationEnd;
        private readonly ComboBox cmbWidth;
        private readonly ComboBox cmbLength;
        private readonly ComboBox cmbName;

        public TrenchToolForm()
        {
            Text = "Create trenches";

            // Only polyline feature layers of the map are offered, and this combo box's selection
            // drives every field list below it.
            cmbLayer = CreateLayerComboBox(GetMapFeatureLayers(esriGeometryType.esriGeometryPolyline));
            cmbElevationStart = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbElevationEnd = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbWidth = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbLength = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbName = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            // Each change of layer refills the field lists, so they show the fields of the newly
            // selected layer.
            cmbLayer.SelectedIndexChanged += (sender, e) => FillFieldLists();

            AddRow("Polyline layer", cmbLayer);
            AddRow("Elevation at start", cmbElevationStart);
            AddRow("Elevation at end", cmbElevationEnd);
            AddRow("Trench width", cmbWidth);
            AddRow("Length of one measure", cmbLength);
            AddRow("Trench name (optional)", cmbName);
            // The handler above is attached only after the layer list was created and filled, so
            // the fields of the layer selected at start are loaded here.
            FillFieldLists();
        }

        public IFeatureLayer PolylineLayer
        {
            get { return GetSelectedLayer(cmbLayer); }
        }

        public string ElevationStartColumn
        {
            get { return GetSelectedField(cmbElevationStart); }
        }

        public string ElevationEndColumn
        {
            get { return GetSelectedField(cmbElevationEnd); }
        }

        public string TenchWidthColumn
        {
            get { return GetSelectedField(cmbWidth); }
        }

        public string LengthSingleMeasureColumn
        {
            get { return GetSelectedField(cmbLength); }
        }

        /// <summary>
        /// The name field, null when none is chosen.
        /// </summary>
        public string TenchName
        {
            get { return GetSelectedField(cmbName); }
        }

        /// <summary>
        /// PolylineLayer may be null when no layer is selected, and it is passed on as is. The four
        /// measure lists take double fields and false as third argument, while the name list takes
        /// string fields and true.
        /// </summary>
        private void FillFieldLists()
        {
            IFeatureLayer layer = PolylineLayer;
            foreach (var comboBox in new[] { cmbElevationStart, cmbElevationEnd, cmbWidth, cmbLength })
            {
                FillFieldComboBox(comboBox, layer, false, esriFieldType.esriFieldTypeDouble);
            }
            FillFieldComboBox(cmbName, layer, true, esriFieldType.esriFieldTypeString);
        }

        /// <summary>
        /// The name field is not checked, since it is optional.
        /// </summary>
        protected override string ValidateInput()
        {
            if (PolylineLayer == null)
            {
                return "Choose a polyline layer.";
            }
            if (ElevationStartColumn == null || ElevationEndColumn == null || TenchWidthColumn == null || LengthSingleMeasureColumn == null)
            {
                return "Choose the fields of elevations, width and measure length.";
            }
            return null;
        }
    }
}
