/*
 * Shows a dialog that maps each editable, non-geometry field of a FOG element to a field of an
 * external ArcGIS table or feature class, and reports the result as a dictionary, a match
 * percentage and a required-fields flag. The constructor stores both sources, OnLoad fills the
 * read-only description box and builds the grid, and grid edits are turned back into
 * WizardFieldInfo values by the cell-parsing handler. AssociatedFields is both input and output:
 * values set before loading preselect the combo boxes, and closing with OK rebuilds the dictionary
 * from the grid. UpdateMatchCountAndRequiredFieldsAssociated runs the same grid build and recount
 * without the dialog being shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project
{
    public partial class ImportWizardFieldMappingDialog : StandardApplicationDialog, IDataTransferWizardFieldmappingDialog
    {
        /// <summary>
        /// Value shown in both grid columns: the FOG cell holds one as Value and Tag, and each
        /// combo item is one, so the text the user sees is its ToString.
        /// </summary>
        private class WizardFieldInfo : IEquatable<WizardFieldInfo>
        {
            /// <summary>
            /// Sentinel for "no external field": null name and alias with IsRequired true, so
            /// reading its FieldName yields null in the mapping dictionary.
            /// </summary>
            public static readonly WizardFieldInfo Unspecified = new WizardFieldInfo(null, null, true);

            public readonly string FieldName;
            public readonly string FieldAlias;
            public readonly bool IsRequired;

            private static string UNSPECIFIED_FIELD_NAME
            {
                get { return Resources.UNSPECIFIED_BRACED; }
            }

            public WizardFieldInfo(string fieldName, string fieldAlias, bool isRequired)
            {
                FieldName = fieldName;
                FieldAlias = fieldAlias;
                IsRequired = isRequired;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// True for the same reference, or for any WizardFieldInfo whose fields compare equal
            /// under the typed overload below.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (((obj != null) && (ReferenceEquals(this, obj))) || (((obj is WizardFieldInfo) && (Equals((WizardFieldInfo)obj)))))
                {
                    return true;
                }

                return false;
            }

            public bool Equals(WizardFieldInfo other)
            {
                if (other == null)
                {
                    return false;
                }

                // Two infos are equal when the required flag matches and name and alias match
                // ignoring case, so a freshly built info with null name, null alias and required
                // set also counts as Unspecified.
                return ((IsRequired == other.IsRequired) && (string.Equals(FieldName, other.FieldName, StringComparison.CurrentCultureIgnoreCase)) && (string.Equals(FieldAlias, other.FieldAlias, StringComparison.CurrentCultureIgnoreCase)));
            }

            public override string ToString()
            {
                if (Equals(Unspecified))
                {
                    return UNSPECIFIED_FIELD_NAME;
                }

                // Required fields get a leading asterisk, e.g. a required field with alias Street
                // and name STREET_NM renders as "*Street (STREET_NM)"; the cell-parsing handler
                // relies on this exact text to find the chosen item again.
                return String.Format(("{0}") + "{1} ({2})", IsRequired ? "*" : string.Empty, FieldAlias, FieldName);
            }
        }

        private IFogElement m_fogElement;
        private ITable m_externalTable;
        /// <summary>
        /// Maps FOG field names to external field names; it is case-insensitive, so keys differing
        /// only by letter case count as one.
        /// </summary>
        private IDictionary<string, string> m_associatedFields;

        public ImportWizardFieldMappingDialog(IFogElement fogElement, ITable externalTable)
        {
            InitializeComponent();

            m_fogElement = fogElement;
            m_externalTable = externalTable;

            // Created once and only cleared and refilled afterwards, so the reference returned by
            // AssociatedFields stays the same for the dialog's lifetime.
            m_associatedFields = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

            // Both handlers are hooked here rather than in the designer file; the parsing one must
            // be present or combo edits would be parsed by the grid's default conversion.
            dgvFieldMapping.CellParsing += dgvFieldMapping_CellParsing;
            dgvFieldMapping.CellMouseClick += dgvFieldMapping_CellMouseClick;

            base.DialogHelpCode = FogHelpCodes.ImportWizardFieldsDialog;
        }

        public IDictionary<string, string> AssociatedFields
        {
            get
            {
                return m_associatedFields;
            }

            set
            {
                // Copies entries instead of keeping the caller's dictionary; null or empty input
                // just leaves the mapping empty, and Add throws if two keys collide under the
                // case-insensitive comparer.
                m_associatedFields.Clear();

                if ((value == null) || (value.Count == 0))
                {
                    return;
                }

                foreach (KeyValuePair<string, string> kvp in value)
                {
                    m_associatedFields.Add(kvp);
                }
            }
        }

        public IDictionary<string, object> DefaultValues
        {
            get; private set;
        }

        public int MatchCount
        {
            get; private set;
        }

        public bool AreRequiredFieldsAssociated { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_externalTable != null)
            {
                SetMappedDatasetDescription();
            }

            // FillDataGrid itself returns without changes if either the FOG element or the
            // external table is null.
            FillDataGrid();
            dgvFieldMapping.Select();
            dgvFieldMapping.Focus();
        }

        private void SetMappedDatasetDescription()
        {
            if (m_externalTable is IFeatureClass)
            {
                txtFeatureClassName.Text = ((IFeatureClass)m_externalTable).AliasName;
                txtFeatureClassOIDFieldName.Text = ((IFeatureClass)m_externalTable).HasOID ? m_externalTable.OIDFieldName : Resources.NO_OBJECTID_FIELD_BRACED;
                txtFeatureClassShapeFieldName.Text = ((IFeatureClass)m_externalTable).ShapeFieldName;
                // Strips the enum prefix from the shape type name, e.g. esriGeometryPolygon is
                // shown as Polygon.
                txtFeatureClassShapeType.Text = ((IFeatureClass)m_externalTable).ShapeType.ToString().Remove(0, "esriGeometry".Length);

                // The Spatial Reference
                ISpatialReference spatialReference = GdbUtils.GetSpatialReference((IFeatureClass)m_externalTable);
                txtSpatialReference.Text = (spatialReference != null) ? spatialReference.Name : Resources.NOT_AVAILABLE_BRACED;
            }
            else
            {
                // Anything that is not a feature class is cast to IDataset for its name, so the
                // external table must implement that interface.
                txtFeatureClassName.Text = ((IDataset)m_externalTable).Name;
                txtFeatureClassOIDFieldName.Text = Resources.NO_OBJECTID_FIELD_BRACED;
                txtFeatureClassShapeFieldName.Text = Resources.NOT_AVAILABLE;
                txtFeatureClassShapeType.Text = Resources.NOT_AVAILABLE_BRACED;
                txtSpatialReference.Text = Resources.NOT_AVAILABLE_BRACED;
            }
        }

        private void UpdateMatchCountAndRequiredFieldsAssociatedInternal()
        {
            MatchCount = 0;
            // Rebuilds the mapping from the grid alone, so it reflects the current cell values
            // rather than what was passed in.
            m_associatedFields.Clear();
            AreRequiredFieldsAssociated = true;

            foreach (DataGridViewRow row in dgvFieldMapping.Rows)
            {
                WizardFieldInfo fogfield = (WizardFieldInfo)row.Cells[columnFOGFields.Index].Value;
                WizardFieldInfo externalfield = (WizardFieldInfo)row.Cells[columnExternalFields.Index].Value;

                if (!string.IsNullOrEmpty(fogfield.FieldName))
                {
                    // Every row with a FOG field name gets an entry; unmapped rows get a null
                    // value because the Unspecified item has no name.
                    m_associatedFields[fogfield.FieldName] = externalfield.FieldName;

                    if (!string.IsNullOrEmpty(externalfield.FieldName))
                    {
                        MatchCount = MatchCount + 1;
                    }
                    else if (fogfield.IsRequired)
                    {
                        AreRequiredFieldsAssociated = false;
                    }
                }
            }

            int visibleRowCount = dgvFieldMapping.Rows.GetRowCount(DataGridViewElementStates.Visible);
            // Turns the count into a whole percentage using integer division, e.g. 3 matches over
            // 7 visible rows gives 300 / 7 = 42; with no visible rows it is 0.
            MatchCount = (visibleRowCount > 0) ? 100 * MatchCount / visibleRowCount : 0;
        }

        public void UpdateMatchCountAndRequiredFieldsAssociated()
        {
            // Rebuilding the grid first lets a caller set AssociatedFields and get counts for that
            // mapping without opening the dialog.
            FillDataGrid();
            UpdateMatchCountAndRequiredFieldsAssociatedInternal();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Resetting first means a close with any result other than OK leaves AssociatedFields
            // empty, MatchCount 0 and the required flag true.
            MatchCount = 0;
            m_associatedFields.Clear();
            AreRequiredFieldsAssociated = true;

            if (DialogResult == DialogResult.OK)
            {
                UpdateMatchCountAndRequiredFieldsAssociatedInternal();

                if (AreRequiredFieldsAssociated == false)
                {
                    CommonUtils.ShowWarningMessage(this, Resources.NOT_ALL_REQUIRED_FIELDS_ARE_ASSOCIATED);
                    // Cancelling the close keeps the dialog open so the user can choose the
                    // missing required fields.
                    e.Cancel = true;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // References are dropped after closing, so a later FillDataGrid call on this instance
            // returns early and leaves the grid unchanged.
            m_fogElement = null;
            m_externalTable = null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Validates the new combobox selection.
        /// </summary>
        /// <param name="sender">The source of this event, an object.</param>
        /// <param name="e">DataGridViewCellParsingEventArgs that contains event data.</param>
        private void dgvFieldMapping_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Only strings typed or picked in the external-field column are handled; other columns
            // keep the grid's default parsing.
            if ((e.Value is string) && (e.ColumnIndex == columnExternalFields.Index))
            {
                // The FOG cell's Tag holds the same WizardFieldInfo as its Value and supplies the
                // required flag for this row.
                WizardFieldInfo targetField = ((WizardFieldInfo)(dgvFieldMapping.Rows[e.RowIndex].Cells[columnFOGFields.Index].Tag));
                bool fieldIsRequired = targetField.IsRequired;
                DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgvFieldMapping.Rows[e.RowIndex].Cells[e.ColumnIndex];
                WizardFieldInfo newComboItem = WizardFieldInfo.Unspecified;

                foreach (WizardFieldInfo comboItem in comboCell.Items)
                {
                    // Finds the item whose display text matches the edited string; if none
                    // matches, the row falls back to Unspecified.
                    if (string.Equals(comboItem.ToString(), (string)e.Value, StringComparison.CurrentCultureIgnoreCase))
                    {
                        newComboItem = comboItem;
                        break;
                    }
                }

                e.Value = newComboItem;

                if (fieldIsRequired)
                {
                    if (!(e.Value is WizardFieldInfo) || e.Value.Equals(WizardFieldInfo.Unspecified))
                    {
                        CommonUtils.ShowWarningMessage(this, Resources.ALL_REQUIRED_FIELDS_MUST_BE_SPECIFIED);
                        // A required FOG field may not be set to Unspecified: after the warning
                        // the cell's previous value is restored.
                        e.Value = comboCell.Value;
                    }
                }

                // Marks the value as parsed so the grid keeps the WizardFieldInfo instead of
                // trying to convert the string itself.
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// When cell are clicked, test whether the cell is a combobox one.
        /// If so and dropdown button of the cell have been clicked, activate the combobox cell
        /// in editing mode, so that user retrieves to standard combobox behaviour.
        /// </summary>
        /// <param name="sender">>The source of this event, an object.</param>
        /// <param name="e">DataGridViewCellMouseEventArgs that contains event data.</param>
        private void dgvFieldMapping_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices mean a header was clicked, so those clicks are ignored.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && dgvFieldMapping[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
            {
                // Entering edit mode and opening the list at once lets a single click drop down
                // the combo box instead of first selecting the cell.
                if (dgvFieldMapping.BeginEdit(false))
                {
                    ComboBox comboBox = dgvFieldMapping.EditingControl as ComboBox;

                    if (comboBox != null)
                    {
                        comboBox.DroppedDown = true;
                    }
                }
            }
        }

        private void FillDataGrid()
        {
            // Without both sources there is nothing to map, and the grid is left as it is.
            if ((m_fogElement == null) || (m_externalTable == null))
            {
                return;
            }

            Dictionary<string, WizardFieldInfo> dict = new Dictionary<string, WizardFieldInfo>(StringComparer.CurrentCultureIgnoreCase);
            SortedDictionary<string, WizardFieldInfo> subset;

            // Process the fields of FOG element.
            foreach (IFogField fogField in m_fogElement.Fields)
            {
                if (fogField.IsInvisible)
                {
                    continue;
                }

                // Each FOG field is cast to IDbSetField to reach its ArcGIS field; fields without
                // one, read-only fields and geometry fields get no row.
                IField esriField = ((IDbSetField)fogField).ESRIField;

                if ((esriField != null) && (esriField.Editable) && (esriField.Type != esriFieldType.esriFieldTypeGeometry))
                {
                    // Keyed by field name ignoring case, so a later field with the same name
                    // replaces the earlier entry.
                    dict[esriField.Name] = new WizardFieldInfo(esriField.Name, esriField.AliasName, fogField.IsRequired);
                }
            }

            // Sorted by name ignoring case, so every combo box lists the external fields in
            // alphabetical order; external fields are never marked as required.
            subset = new SortedDictionary<string, WizardFieldInfo>(StringComparer.CurrentCultureIgnoreCase);

            // Process the fields of external dataset.
            IFields fields = m_externalTable.Fields;

            for (int index = 0, count = fields.FieldCount; index < count; index++)
            {
                IField field = fields.get_Field(index);

                if ((field.Editable) && (field.Type != esriFieldType.esriFieldTypeGeometry))
                {
                    subset[field.Name] = new WizardFieldInfo(field.Name, field.AliasName, false);
                }

                // Each COM field object is released as soon as its name, alias and flags have been
                // copied into a WizardFieldInfo.
                CommonUtils.ReleaseComObject(field);
                field = null;
            }

            CommonUtils.ReleaseComObject(fields);
            fields = null;

            ((System.ComponentModel.ISupportInitialize)(dgvFieldMapping)).BeginInit();
            // Clearing first lets this method be called again without duplicating rows.
            dgvFieldMapping.Rows.Clear();

            foreach (KeyValuePair<string, WizardFieldInfo> fieldInfo in dict)
            {
                DataGridViewRow row = new DataGridViewRow();
                DataGridViewTextBoxCell fogFieldCell = new DataGridViewTextBoxCell();

                fogFieldCell.Value = fieldInfo.Value;       // Will be rendered thanks WizardFieldInfo.ToString()
                fogFieldCell.Tag = fieldInfo.Value;

                if (fieldInfo.Value.IsRequired)
                {
                    if (fogFieldCell.Style != null)
                    {
                        // Required FOG fields are drawn in red, in addition to the asterisk from
                        // ToString.
                        fogFieldCell.Style.ForeColor = Color.Red;
                    }
                }

                DataGridViewComboBoxCell externalFieldCombo = new DataGridViewComboBoxCell();

                int width = -1;

                // Unspecified is always the first item, so every row can show the unmapped state.
                externalFieldCombo.Items.Add(WizardFieldInfo.Unspecified);

                foreach (KeyValuePair<string, WizardFieldInfo> subSetInfo in subset)
                {
                    Size textSize = TextRenderer.MeasureText(subSetInfo.Value.ToString(), externalFieldCombo.Style.Font);

                    // If the drop-down list will show more than a certain number of items - which is the case here - there will be a vertical scroll bar. 
                    // Therefore, his width is added to the drop-down list's width, else it will hide the text to the end-user, 
                    // without truncating it, but well masking the end of the string.
                    width = Math.Max(textSize.Width + ((subset.Count > externalFieldCombo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0), width);

                    externalFieldCombo.Items.Add(subSetInfo.Value);
                }

                externalFieldCombo.DropDownWidth = width;

                if (m_associatedFields != null)
                {
                    string externalFieldName;

                    if (m_associatedFields.TryGetValue(fieldInfo.Value.FieldName, out externalFieldName) && (!string.IsNullOrEmpty(externalFieldName)))
                    {
                        WizardFieldInfo value;

                        // The earlier mapping is applied only if the external field still exists
                        // in the table; the instance from the sorted dictionary is used, so it is
                        // one of this combo's items.
                        if (subset.TryGetValue(externalFieldName, out value))
                        {
                            externalFieldCombo.Value = value;
                        }
                    }
                }

                // Rows with no usable earlier mapping show Unspecified.
                if (externalFieldCombo.Value == null)
                {
                    externalFieldCombo.Value = WizardFieldInfo.Unspecified;
                }

                row.Cells.AddRange(fogFieldCell, externalFieldCombo);
                dgvFieldMapping.Rows.Add(row);
            }

            ((System.ComponentModel.ISupportInitialize)(dgvFieldMapping)).EndInit();
        }

        /// <summary>
        /// Explicit interface implementation that simply opens the form modally over the given
        /// parent window.
        /// </summary>
        DialogResult IDataTransferWizardFieldmappingDialog.ShowDialog(IWin32Window parent)
        {
            return base.ShowDialog(parent);
        }
    }
}
