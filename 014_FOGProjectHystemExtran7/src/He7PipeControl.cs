/*
 * Builds the editing control of one pipe: a two-column table holding a label and an input for each
 * pipe property, with a delete button docked below. The second constructor binds the control to
 * the object group and adds one row per property, each with a data strategy keyed by the property
 * name. It then hands the delete button to the delete strategy and calls Init with the object
 * last, once every row exists.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Editing control of a pipe: its name, the manholes it joins, its levels and cross section,
    /// its roughness and its remarks, each bound to the pipe property of the same name.
    /// </summary>
    internal sealed class He7PipeControl : FogObjectControl
    {
        private readonly TableLayoutPanel m_layout;
        private readonly Button btnDelete;

        /// <summary>
        /// This constructor only lays out the table and the delete button; the second constructor
        /// chains to it before adding rows.
        /// </summary>
        public He7PipeControl()
        {
            m_layout = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoScroll = true };
            btnDelete = new Button { Text = "X", Dock = DockStyle.Bottom };
            Size = new System.Drawing.Size(380, 300);
            Controls.Add(m_layout);
            Controls.Add(btnDelete);
        }

        public He7PipeControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            AddTextBox("PipeID");
            AddTextBox("FromManholeID");
            AddTextBox("ToManholeID");
            AddTextBox("Type");
            AddTextBox("System");
            AddNumeric("FromLevel");
            AddNumeric("ToLevel");
            AddNumeric("Length");
            AddNumeric("Slope");
            AddTextBox("CrossSectionType");
            AddTextBox("SpecialCrossSectionId");
            AddNumeric("Diameter");
            AddNumeric("Width");
            AddTextBox("RoughnessType");
            AddNumeric("Roughness");
            AddCheckBox("IndividualRoughness");
            AddCheckBox("NoReturnFlow");
            AddTextBox("Material");
            AddTextBox("PlanningState");
            AddTextBox("Remark");
            AddTextBox("AdditionalText1");
            AddTextBox("AdditionalText2");

            m_controlStrategyCollection.DeleteControl.Control = btnDelete;

            // Without an object there is nothing to delete, so the button is disabled and hidden,
            // though it stays registered with the delete strategy.
            if (fogObject == null)
            {
                btnDelete.Enabled = false;
                btnDelete.Visible = false;
            }

            // Init is called last, after every property has its control and strategy.
            Init(fogObject);
        }

        private void AddTextBox(string propertyName)
        {
            Add(propertyName, FogObjectPropertyType.String, new TextBox());
        }

        private void AddNumeric(string propertyName)
        {
            Add(propertyName, FogObjectPropertyType.Double, new FogNumericControl());
        }

        private void AddCheckBox(string propertyName)
        {
            Add(propertyName, FogObjectPropertyType.Boolean, new CheckBox { Text = propertyName, AutoSize = true });
        }

        /// <summary>
        /// The property name is used three ways: as the control's Name, as the label text and as
        /// the key of the data strategy. The name given here is therefore what the strategy binds
        /// to.
        /// </summary>
        private void Add(string propertyName, FogObjectPropertyType dataType, Control control)
        {
            control.Name = propertyName;
            // A check box carries its caption itself, across both columns.
            if (control is CheckBox)
            {
                m_layout.Controls.Add(control);
                m_layout.SetColumnSpan(control, 2);
            }
            else
            {
                m_layout.Controls.Add(new Label { Text = propertyName, AutoSize = true });
                m_layout.Controls.Add(control);
            }
            AddControlStrategy(new FogDataControlStrategy(propertyName, dataType, control));
        }
    }
}
