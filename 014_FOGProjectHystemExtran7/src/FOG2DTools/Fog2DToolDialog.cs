using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools
{
    /// <summary>
    /// Base of the 2D tool dialogs: labelled input rows above OK and Cancel. OK closes the dialog
    /// only when ValidateInput finds no fault; otherwise the fault is shown and the dialog stays.
    /// </summary>
    public class Fog2DToolDialog : StandardApplicationDialog
    {
        private TableLayoutPanel m_rows;
        private FlowLayoutPanel m_buttons;
        private Button btnOk;
        private Button btnCancel;

        public Fog2DToolDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a row of a label and its input control; returns the label.
        /// </summary>
        protected Label AddRow(string text, Control control)
        {
            var label = new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_rows.Controls.Add(label, 0, m_rows.RowCount);
            m_rows.Controls.Add(control, 1, m_rows.RowCount);
            m_rows.RowCount++;
            return label;
        }

        /// <summary>
        /// Adds a control over the whole width, such as a check box.
        /// </summary>
        protected void AddRow(Control control)
        {
            control.Anchor = AnchorStyles.Left;
            m_rows.Controls.Add(control, 0, m_rows.RowCount);
            m_rows.SetColumnSpan(control, 2);
            m_rows.RowCount++;
        }

        /// <summary>
        /// The fault of the input, or null when the dialog may close with OK.
        /// </summary>
        protected virtual string ValidateInput()
        {
            return null;
        }

        /// <summary>
        /// A drop-down list of the 2D items of the project of one type (models, results, ...).
        /// </summary>
        protected static Fog2DItemSelectionContol Create2DItemSelection(IFogProject project, ItemType type, string additionalItem = null)
        {
            var comboBox = new Fog2DItemSelectionContol { Type = type, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Initialize(project, additionalItem);
            return comboBox;
        }

        /// <summary>
        /// The feature layers of the map in focus, those of the given shape types only when any are
        /// given.
        /// </summary>
        protected static IList<IFeatureLayer> GetMapFeatureLayers(params esriGeometryType[] shapeTypes)
        {
            IMap map = ApplicationContext.Current == null ? null : ApplicationContext.Current.FocusMap;
            if (map == null)
            {
                return new List<IFeatureLayer>();
            }
            return map.GetLayers(ArcMapLayerType.FeatureLayer)
                      .OfType<IFeatureLayer>()
                      .Where(layer => layer.FeatureClass != null)
                      .Where(layer => shapeTypes.Length == 0 || shapeTypes.Contains(layer.FeatureClass.ShapeType))
                      .ToList();
        }

        /// <summary>
        /// A drop-down list of feature layers, shown by name.
        /// </summary>
        protected static ComboBox CreateLayerComboBox(IEnumerable<IFeatureLayer> layers)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
            FillLayerComboBox(comboBox, layers);
            return comboBox;
        }

        /// <summary>
        /// Lists the feature layers in the combo box and selects the first.
        /// </summary>
        protected static void FillLayerComboBox(ComboBox comboBox, IEnumerable<IFeatureLayer> layers)
        {
            comboBox.Items.Clear();
            foreach (var layer in layers)
            {
                comboBox.Items.Add(new LayerItem(layer));
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        protected static IFeatureLayer GetSelectedLayer(ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as LayerItem;
            return item == null ? null : item.Layer;
        }

        /// <summary>
        /// Lists the fields of the layer's class in the combo box, those of the given types only
        /// when any are given; with canBeEmpty an empty entry comes first.
        /// </summary>
        protected static void FillFieldComboBox(ComboBox comboBox, IFeatureLayer layer, bool canBeEmpty, params esriFieldType[] fieldTypes)
        {
            comboBox.Items.Clear();
            if (canBeEmpty)
            {
                comboBox.Items.Add(string.Empty);
            }
            if (layer != null && layer.FeatureClass != null)
            {
                IFields fields = layer.FeatureClass.Fields;
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    IField field = fields.get_Field(i);
                    if (fieldTypes.Length == 0 || fieldTypes.Contains(field.Type))
                    {
                        comboBox.Items.Add(field.Name);
                    }
                }
            }
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The chosen field name, null for none.
        /// </summary>
        protected static string GetSelectedField(ComboBox comboBox)
        {
            var name = comboBox.SelectedItem as string;
            return string.IsNullOrEmpty(name) ? null : name;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string fault = ValidateInput();
            if (fault != null)
            {
                MessageBox.Show(this, fault, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.m_rows = new TableLayoutPanel();
            this.m_buttons = new FlowLayoutPanel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // m_rows
            // 
            this.m_rows.AutoSize = true;
            this.m_rows.ColumnCount = 2;
            this.m_rows.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.m_rows.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 280F));
            this.m_rows.Dock = DockStyle.Fill;
            this.m_rows.Padding = new Padding(8);
            this.m_rows.RowCount = 0;
            // 
            // btnOk
            // 
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Text = "Cancel";
            // 
            // m_buttons
            // 
            this.m_buttons.AutoSize = true;
            this.m_buttons.Dock = DockStyle.Bottom;
            this.m_buttons.FlowDirection = FlowDirection.RightToLeft;
            this.m_buttons.Padding = new Padding(8, 0, 8, 8);
            this.m_buttons.Controls.Add(this.btnCancel);
            this.m_buttons.Controls.Add(this.btnOk);
            // 
            // Fog2DToolDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(420, 120);
            this.Controls.Add(this.m_rows);
            this.Controls.Add(this.m_buttons);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A feature layer in a combo box, shown by its name.
        /// </summary>
        private sealed class LayerItem
        {
            public LayerItem(IFeatureLayer layer)
            {
                Layer = layer;
            }

            public IFeatureLayer Layer { get; }

            public string Name
            {
                get { return Layer.Name; }
            }

            public override string ToString()
            {
                return Layer.Name;
            }
        }
    }
}
