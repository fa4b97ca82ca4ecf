/*
 * Shows a dialog that maps the visible, editable, non-geometry fields of a FOG element onto the
 * fields of an external geodatabase table, or gives default values for fields that have
 * special-value rules. On load it describes the external table in read-only text boxes and builds
 * a two-column grid. Each row's first cell holds the FOG field's WizardFieldInfo. The second cell
 * is either a combo box of external fields, or an editor for the special value tagged with its
 * SpecialFieldValueBase. Typed input in the second column goes through
 * dgvFieldMapping_CellParsing, which turns it into WizardExternalCellValue wrappers. When the
 * dialog closes with OK, the grid is read back into AssociatedFields, DefaultValues and a
 * percentage MatchCount, and the close is cancelled while a required field is still unassigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Wizard
{
    /// <summary>
    /// The public properties carry the results: AssociatedFields and DefaultValues seed the grid
    /// before it is shown, and after an OK close they hold what the user chose.
    /// </summary>
    internal class HeImportWizardFieldMappingDialog : StandardApplicationDialog, IDataTransferWizardFieldmappingDialog
    {

        /// <summary>In the dialog for mapping fields, this contains
        /// information about a set of external fields and their correspondence to the
        /// FOG fields.</summary>
        private class WizardFieldInfo: IEquatable<HeImportWizardFieldMappingDialog.WizardFieldInfo>
        {
            /// <summary>
            /// Text shown for an entry whose name and alias are both empty.
            /// </summary>
            private static string UNSPECIFIED_FIELD_NAME => Common.Properties.Resources.UNSPECIFIED_BRACED;

            /// <summary>
            /// For FOG rows this is the geodatabase field name, not the FOG internal name. It is
            /// the key written into AssociatedFields and DefaultValues.
            /// </summary>
            public readonly string FieldName;
            public readonly string FieldAlias;
            /// <summary>
            /// Taken from the FOG field; always false for external fields.
            /// </summary>
            public readonly bool IsRequired;
            /// <summary>
            /// Null for external fields and for FOG fields with no entry in the special-field
            /// dictionary.
            /// </summary>
            public readonly SpecialFieldValueBase SpecialField;
            
            public WizardFieldInfo(string fieldName, string fieldAlias, bool isRequired, SpecialFieldValueBase specialField)
            {
                FieldName = fieldName;
                FieldAlias = fieldAlias;
                IsRequired = isRequired;
                SpecialField = specialField;
            }
            public override bool Equals(object obj)
            {
                if (obj != null)
                {
                    if (ReferenceEquals(this, obj))
                    {
                        return true;
                    }
                    if (obj is WizardFieldInfo)
                    {
                        var wizardFieldInfo = (WizardFieldInfo)obj;
                        return Equals(wizardFieldInfo);
                    }
                }
                return false;
            }

            /// <summary>
            /// SpecialField is ignored, and names are compared case-insensitively. So
            /// "Depth"/"DEPTH" equals "depth"/"DEPTH" when both have the same required flag.
            /// SelectExternalItem relies on this to find a preselected field.
            /// </summary>
            public bool Equals(WizardFieldInfo other)
            {
                if (other == null)
                {
                    return false;
                }
                return IsRequired == other.IsRequired
                    && String.Equals(FieldName, other.FieldName, StringComparison.CurrentCultureIgnoreCase)
                    && String.Equals(FieldAlias, other.FieldAlias, StringComparison.CurrentCultureIgnoreCase);
            }

            /// <summary>
            /// Upper-casing both names lets case variants that compare equal also hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return IsRequired.GetHashCode()
                    ^ FieldName.ToUpperInvariant().GetHashCode()
                    ^ FieldAlias.ToUpperInvariant().GetHashCode();
            }

            /// <summary>
            /// Example: a required field with alias "Depth" and name "DEPTH" shows "*Depth
            /// (DEPTH)", and a non-required one shows "Depth (DEPTH)".
            /// </summary>
            public override string ToString()
            {
                if (String.IsNullOrEmpty(FieldName) && String.IsNullOrEmpty(FieldAlias))
                {
                    return UNSPECIFIED_FIELD_NAME;
                }
                return String.Format((IsRequired ? "*" : String.Empty) + "{0} ({1})", FieldAlias, FieldName);
            }
        } // class WizardFieldInfo

        /// <summary>Encapsulates an external field name, field alias or special values used in the
        /// cells of the DataGridView control.</summary>
        private class WizardExternalCellValue : IDisplayedValue
        {
            /// <summary>
            /// Shared sentinel that wraps null. Combo boxes list it first, and empty cells receive
            /// it. The class has no Equals override, so comparisons against it are by reference.
            /// </summary>
            public static readonly WizardExternalCellValue Unspecified = new WizardExternalCellValue(null);
            private static string UNSPECIFIED_CELL_VALUE => Common.Properties.Resources.UNSPECIFIED_BRACED;

            /// <summary>
            /// An argument that is already an IDisplayedValue is unwrapped, so wrappers never nest
            /// and its display text is kept.
            /// </summary>
            public WizardExternalCellValue(object value)
            {
                var wrapper = value as IDisplayedValue;
                if (wrapper != null) SetProperties(wrapper.Value, wrapper.DisplayValue);
                else SetProperties(value, null);
            }
            public object Value { get; private set; }
            public string DisplayValue { get; private set; }

            private void SetProperties(object value, string displayValue)
            {
                Value = value;
                // Display text falls back in this order: the given text, then the unspecified text
                // for null, then value.ToString().
                DisplayValue = displayValue ?? (value == null ? UNSPECIFIED_CELL_VALUE : value.ToString());
            }
            public override string ToString()
            {
                return DisplayValue;
            }
        } // class WizardExternalCellValue

        #region Fields

        /// <summary>
        /// Both references are cleared in OnFormClosed, and FillDataGrid does nothing while either
        /// is null.
        /// </summary>
        private IFogElement m_fogElement;
        private ITable m_externalTable;
        /// <summary>
        /// Keyed by FOG internal field name, as GetFogFields looks it up.
        /// </summary>
        private readonly IDictionary<string, SpecialFieldValueBase> m_specialFields;
        /// <summary>
        /// Case-insensitive map from FOG field name to external field name. It is read by
        /// FillDataGrid to preselect items and rebuilt from the grid by the update method.
        /// </summary>
        private readonly IDictionary<string, string> m_associatedFields;
        #endregion // Fields

        #region Properties

        /// <summary>
        /// The setter copies into the existing dictionary so the case-insensitive comparer is kept.
        /// Null or empty input just clears it. Two keys differing only by case collide, and Add
        /// throws on the second.
        /// </summary>
        public IDictionary<string, string> AssociatedFields
        {
            get { return m_associatedFields; }
            set
            {
                m_associatedFields.Clear();
                if (value != null && value.Count > 0)
                {
                    foreach (var keyValue in value)
                    {
                        m_associatedFields.Add(keyValue);
                    }
                }
            }
        }

        /// <summary>
        /// Seeds the special-value cells in FillDataGrid and may be null there. OnFormClosing
        /// replaces it with a new dictionary before filling it, so the dictionary passed to the
        /// constructor is not written after closing.
        /// </summary>
        public IDictionary<string, object> DefaultValues { get; private set; }

        /// <summary>
        /// A raw count of mapped rows while the grid is read, and a percentage of visible rows
        /// after an OK close.
        /// </summary>
        public int MatchCount { get; private set; }

        public bool AreRequiredFieldsAssociated { get; set; }
        #endregion // Properties

        #region Constructors

        /// <summary>
        /// The grid is not filled here but in OnLoad, so AssociatedFields can still be set between
        /// construction and showing.
        /// </summary>
        public HeImportWizardFieldMappingDialog(IFogElement fogElement, ITable extTable,
                                             IDictionary<string, SpecialFieldValueBase> specialFields, IDictionary<string, object> defaultValues)
        {
            InitializeComponent();
            m_fogElement = fogElement;
            m_externalTable = extTable;
            m_associatedFields = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            m_specialFields = specialFields;
            DefaultValues = defaultValues;
            dgvFieldMapping.CellParsing += new DataGridViewCellParsingEventHandler(dgvFieldMapping_CellParsing);
            dgvFieldMapping.CellMouseClick += new DataGridViewCellMouseEventHandler(dgvFieldMapping_CellMouseClick);
            // Mono's grid commits an edit without raising CellParsing and stores the edited text;
            // that text is parsed here as CellParsing parses it, against the value before the edit.
            object valueBeforeEdit = null;
            dgvFieldMapping.CellBeginEdit += (sender, e) => valueBeforeEdit = dgvFieldMapping[e.ColumnIndex, e.RowIndex].Value;
            dgvFieldMapping.CellValueChanged += (sender, e) =>
            {
                DataGridViewCell cell = dgvFieldMapping[e.ColumnIndex, e.RowIndex];
                // Values already wrapped are left alone. This also stops the assignment below,
                // which raises CellValueChanged again with a wrapper, from recursing.
                if (!(cell.Value is string)) return;
                var parsing = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, cell.Value, cell.ValueType, cell.InheritedStyle);
                // Restoring the old value first means the parser's rejection paths, which fall
                // back to cell.Value, return the pre-edit value instead of the raw text.
                cell.Value = valueBeforeEdit;
                dgvFieldMapping_CellParsing(dgvFieldMapping, parsing);
                cell.Value = parsing.Value;
            };
            DialogHelpCode = FogHelpCodes.ImportWizardFieldsDialog;
        }
        #endregion // Constructors

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // FillDataGrid checks for a null table itself, so only the description needs this
            // guard.
            if (m_externalTable != null)
            {
                SetMappedDatasetDescription();
            }

            FillDataGrid();

            // Focus goes to the grid so the keyboard works on the mapping at once.
            dgvFieldMapping.Select();
            dgvFieldMapping.Focus();
        }

        #region Implementation of IDataTransferWizardFieldmappingDialog

        DialogResult IDataTransferWizardFieldmappingDialog.ShowDialog(IWin32Window parent)
        {
            return ShowDialog(parent);
        }

        #endregion Implementation of IDataTransferWizardFieldmappingDialog
        #endregion Overrides

        #region Methods

        /// <summary>
        /// Feature classes show alias, OID, shape field, shape type and spatial reference. Any
        /// other table is cast to IDataset for its name, and the rest shows not-available texts.
        /// </summary>
        private void SetMappedDatasetDescription()
        {
            txtFeatureClassOIDFieldName.Text = m_externalTable.HasOID ? m_externalTable.OIDFieldName : Common.Properties.Resources.NO_OBJECTID_FIELD_BRACED;

            if (m_externalTable is IFeatureClass)
            {
                txtFeatureClassName.Text = ((IFeatureClass)m_externalTable).AliasName;
                txtFeatureClassShapeFieldName.Text = ((IFeatureClass)m_externalTable).ShapeFieldName;
                // The enum name loses its prefix, e.g. esriGeometryPolyline becomes "Polyline".
                txtFeatureClassShapeType.Text = ((IFeatureClass)m_externalTable).ShapeType.ToString().Remove(0, "esriGeometry".Length);
                ESRI.ArcGIS.Geometry.ISpatialReference spatialReference = GdbUtils.GetSpatialReference((IFeatureClass)m_externalTable);
                txtSpatialReference.Text = (spatialReference != null) ? spatialReference.Name : Common.Properties.Resources.NOT_AVAILABLE_BRACED;
            }
            else
            {
                txtFeatureClassName.Text = ((IDataset)m_externalTable).Name;
                // Overwrites the OID text set above, so plain tables always show the no-OID text.
                txtFeatureClassOIDFieldName.Text = Common.Properties.Resources.NO_OBJECTID_FIELD_BRACED;
                txtFeatureClassShapeFieldName.Text = Common.Properties.Resources.NOT_AVAILABLE;
                txtFeatureClassShapeType.Text = Common.Properties.Resources.NOT_AVAILABLE_BRACED;
                txtSpatialReference.Text = Common.Properties.Resources.NOT_AVAILABLE_BRACED;
            }
        }


        /// <summary>
        /// Reads every row back into the results. For a FOG row with a name, there are three
        /// outcomes. A chosen external field goes into m_associatedFields and counts if its name is
        /// non-empty. A special value goes into DefaultValues and counts, unless the type is
        /// GeneratedInt. Unspecified flags a required row as unassociated.
        /// </summary>
        private void UpdateMatchCountAndRequiredFieldsAssociatedInternal()
        {
            MatchCount = 0;
            m_associatedFields.Clear();
            AreRequiredFieldsAssociated = true;
            foreach (DataGridViewRow row in dgvFieldMapping.Rows)
            {
                // This is the WizardFieldInfo that CreateTextCell stored as the cell value.
                var wizardFieldInfo = (WizardFieldInfo)row.Cells[columnFOGFields.Index].Value;
                if (!String.IsNullOrEmpty(wizardFieldInfo.FieldName))
                {
                    var wrappedCellValue = (WizardExternalCellValue)row.Cells[columnExternalFields.Index].Value;
                    // The Unspecified sentinel wraps null, so the null check is what catches it.
                    if (wrappedCellValue.Value != null && !wrappedCellValue.Value.Equals(WizardExternalCellValue.Unspecified))
                    {
                        // Combo boxes of external fields hold WizardFieldInfo values; anything
                        // else is a special default value.
                        var fieldInfo = wrappedCellValue.Value as WizardFieldInfo;
                        if (fieldInfo != null)
                        {
                            // Stored even when the external name is empty, so the key still
                            // appears in AssociatedFields.
                            m_associatedFields[wizardFieldInfo.FieldName] = fieldInfo.FieldName;
                            if (!String.IsNullOrEmpty(fieldInfo.FieldName))
                            {
                                MatchCount++;
                            }
                            else if (wizardFieldInfo.IsRequired || (wizardFieldInfo.SpecialField != null && (wizardFieldInfo.SpecialField.FieldOptions & SpecialFieldOptions.Required) == SpecialFieldOptions.Required))
                            {
                                AreRequiredFieldsAssociated = false;
                            }
                        }
                        else if (((SpecialFieldValueBase)row.Cells[columnExternalFields.Index].Tag).FieldType != SpecialFieldValueType.GeneratedInt)
                        {
                            DefaultValues[wizardFieldInfo.FieldName] = wrappedCellValue.Value;
                            MatchCount++;
                        }
                    }
                    else if (wizardFieldInfo.IsRequired || (wizardFieldInfo.SpecialField != null && (wizardFieldInfo.SpecialField.FieldOptions & SpecialFieldOptions.Required) == SpecialFieldOptions.Required))
                    {
                        AreRequiredFieldsAssociated = false;
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid from AssociatedFields and DefaultValues, then recomputes the results
        /// from the rebuilt grid.
        /// </summary>
        public void UpdateMatchCountAndRequiredFieldsAssociated()
        {
            FillDataGrid();
            UpdateMatchCountAndRequiredFieldsAssociatedInternal();
        }

        /// <summary>
        /// Results are reset first, so a non-OK close leaves MatchCount 0, an empty
        /// AssociatedFields and an empty DefaultValues.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            MatchCount = 0;
            m_associatedFields.Clear();
            AreRequiredFieldsAssociated = true;
            DefaultValues = new Dictionary<string, object>();

            if (DialogResult == DialogResult.OK)
            {
                UpdateMatchCountAndRequiredFieldsAssociatedInternal();
                int visibleRowCount = dgvFieldMapping.Rows.GetRowCount(DataGridViewElementStates.Visible);
                if (visibleRowCount > 0)
                {
                    // Integer percentage: 3 mapped rows out of 8 visible give 300 / 8 = 37. Rows
                    // skipped for Null-type special fields are not in the grid, so they are not in
                    // the count.
                    MatchCount = 100 * MatchCount / visibleRowCount;
                }

                if (!AreRequiredFieldsAssociated)
                {
                    CommonUtils.ShowWarningMessage(this, Common.Properties.Resources.NOT_ALL_REQUIRED_FIELDS_ARE_ASSOCIATED);
                    // Cancelling keeps the dialog open so the user can finish the mapping. The
                    // partly filled results remain until the next close.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// After this, FillDataGrid returns without touching the grid.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            m_fogElement = null;
            m_externalTable = null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting OK before Close is what makes OnFormClosing read the grid and check required
            // fields.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Handles only typed strings in the external column. In a combo cell, the text must match
        /// an item's display text. In a text cell, it must convert and validate through the cell's
        /// SpecialFieldValueBase. A required row then rejects anything left unassigned.
        /// ParsingApplied stops the grid from doing its own conversion.
        /// </summary>
        private void dgvFieldMapping_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            var enteredValue = e.Value as string;
            if (enteredValue != null && e.ColumnIndex == columnExternalFields.Index)
            {
                // The FOG cell's Tag is the same WizardFieldInfo as its value.
                var fogFieldInfo = (WizardFieldInfo)dgvFieldMapping.Rows[e.RowIndex].Cells[columnFOGFields.Index].Tag;
                var cell = dgvFieldMapping.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell is DataGridViewComboBoxCell)
                {
                    // string entered in a cell with combo box: we expect 
                    // the combo box to have DropDownStyle.DropDown (== editable combo box)
                    foreach (WizardExternalCellValue value in ((DataGridViewComboBoxCell)cell).Items)
                    {
                        // Case-insensitive match on display text, e.g. typing "depth (depth)"
                        // selects "Depth (DEPTH)". Text that matches no item stays a plain string.
                        if (String.Equals(value.ToString(), enteredValue, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.Value = value;
                            break;
                        }
                    }
                }
                else
                {
                    // string entered in cell with default value representation
                    var specialFieldValue = (SpecialFieldValueBase)cell.Tag;
                    object newValue;
                    if (specialFieldValue.TryConvert(enteredValue, out newValue) &&
                        specialFieldValue.ValidateValue(newValue))
                    {
                        e.Value = new WizardExternalCellValue(newValue);
                    }
                    else
                    {
                        CommonUtils.ShowWarningMessage(this, Common.Properties.Resources.ERROR_INPUT_VALUE_IS_NOT_CORRECT);
                        // A rejected entry keeps the cell's current value, which on the
                        // CellValueChanged path is the value from before the edit.
                        e.Value = cell.Value;
                    }
                }

                if (fogFieldInfo.IsRequired || (fogFieldInfo.SpecialField != null && (fogFieldInfo.SpecialField.FieldOptions & SpecialFieldOptions.Required) == SpecialFieldOptions.Required))
                {
                    // Text that matched no combo item is not a wrapper, so for required rows it is
                    // rejected here along with the Unspecified entry.
                    if (!(e.Value is WizardExternalCellValue) || e.Value.Equals(WizardExternalCellValue.Unspecified))
                    {
                        CommonUtils.ShowWarningMessage(this, Common.Properties.Resources.ALL_REQUIRED_FIELDS_MUST_BE_SPECIFIED);
                        e.Value = cell.Value;
                    }
                }

                e.ParsingApplied = true;
            }
        }

        private void dgvFieldMapping_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks carry index -1 and are ignored. BeginEdit must succeed before an
            // editing control exists to drop down.
            if (e.ColumnIndex > -1 && e.RowIndex > -1
                && dgvFieldMapping[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell
                && dgvFieldMapping.BeginEdit(false))
            {
                // in this case we want to make sure combo box is dropped down immediately
                var comboBox = dgvFieldMapping.EditingControl as ComboBox;
                if (comboBox != null)
                {
                    comboBox.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// Builds one row per FOG field. A special field of type Null gets no row. Other special
        /// types get a value from DefaultValues when it converts and validates, else the type's
        /// DefaultValue. List types show it in a combo box, and the rest in a text cell that is
        /// read-only for generated types. Plain fields get a combo box of external fields,
        /// preselected from m_associatedFields.
        /// </summary>
        private void FillDataGrid()
        {
            if (m_fogElement == null || m_externalTable == null)
            {
                return;
            }

            var fogFields = GetFogFields();
            var extFields = GetExternalFields();

            ((ISupportInitialize)dgvFieldMapping).BeginInit();
            // Old rows are dropped, so edits not yet read back are lost on a rebuild.
            dgvFieldMapping.Rows.Clear();

            foreach (var fogFieldItem in fogFields)
            {
                DataGridViewCell wrappedValueCell;
                bool isReadOnly = false;
                var specialFieldValue = fogFieldItem.Value.SpecialField;
                if (specialFieldValue != null && specialFieldValue.FieldType != SpecialFieldValueType.NA)
                {
                    if (specialFieldValue.FieldType == SpecialFieldValueType.Null)
                    {
                        continue;
                    }

                    object value;
                    // Example: no key in DefaultValues, or a stored value that fails TryConvert or
                    // ValidateValue, both give specialFieldValue.DefaultValue.
                    if (DefaultValues == null || !DefaultValues.TryGetValue(fogFieldItem.Value.FieldName, out value) ||
                        !specialFieldValue.TryConvert(value, out value) || !specialFieldValue.ValidateValue(value))
                    {
                        value = specialFieldValue.DefaultValue;
                    }
                    if (specialFieldValue.FieldType == SpecialFieldValueType.List)
                    {
                        wrappedValueCell = CreateComboBox(((IDefaultList)specialFieldValue).List.Cast<object>().Select(val => new WizardExternalCellValue(val)));
                        // The chosen value must be an IDisplayedValue; its inner value is matched
                        // against the list items, with Unspecified when none matches.
                        SelectExternalItem((DataGridViewComboBoxCell)wrappedValueCell, ((IDisplayedValue)value).Value);
                    }
                    else
                    {
                        wrappedValueCell = new DataGridViewTextBoxCell { Value = new WizardExternalCellValue(value) };
                        isReadOnly = specialFieldValue.FieldType == SpecialFieldValueType.GeneratedDate || specialFieldValue.FieldType == SpecialFieldValueType.GeneratedInt;
                    }

                    // The Tag carries the special-value rules, which CellParsing and the read-back
                    // method use.
                    wrappedValueCell.Tag = specialFieldValue;
                }
                else
                {
                    wrappedValueCell = CreateComboBox(extFields.Values.Select(fieldInfo => new WizardExternalCellValue(fieldInfo)));
                    string fieldNameToAssociate;
                    WizardFieldInfo fieldInfoToAssociate;
                    // Preselection happens only when the stored external name still exists in the
                    // table. Otherwise the cell stays null and gets Unspecified below.
                    if (m_associatedFields != null && m_associatedFields.TryGetValue(fogFieldItem.Value.FieldName, out fieldNameToAssociate) &&
                        !String.IsNullOrEmpty(fieldNameToAssociate) &&
                        extFields.TryGetValue(fieldNameToAssociate, out fieldInfoToAssociate))
                    {
                        SelectExternalItem((DataGridViewComboBoxCell)wrappedValueCell, fieldInfoToAssociate);
                    }
                }

                // Combo cells with no selection are still null here; text cells always have a
                // wrapper.
                if (wrappedValueCell.Value == null)
                {
                    wrappedValueCell.Value = WizardExternalCellValue.Unspecified;
                }

                var row = new DataGridViewRow();
                row.Cells.AddRange(CreateTextCell(fogFieldItem.Value), wrappedValueCell);
                dgvFieldMapping.Rows.Add(row);

                wrappedValueCell.ReadOnly = isReadOnly;
            } // foreach (var field in fogFields)

            ((ISupportInitialize)dgvFieldMapping).EndInit();
        }

        private static DataGridViewTextBoxCell CreateTextCell(WizardFieldInfo fieldInfo)
        {
            // The FieldInfo is stored as both Value, for display, and Tag, for CellParsing.
            var textCell = new DataGridViewTextBoxCell { Value = fieldInfo, Tag = fieldInfo };
            // Constant true, so required FOG fields are always shown in red.
            const bool markRequiredFogFields = true;
            if (markRequiredFogFields && textCell.Style != null &&
                (fieldInfo.IsRequired || (fieldInfo.SpecialField != null && (fieldInfo.SpecialField.FieldOptions & SpecialFieldOptions.Required) == SpecialFieldOptions.Required)))
            {
                textCell.Style.ForeColor = Color.Red;
            }

            return textCell;
        }

        /// <summary>
        /// Unspecified is always the first item. The drop-down shows at most 20 rows, and its width
        /// fits the widest item. Example: 35 items cap the list at 20 rows and add scroll bar
        /// width. 12 items over a lower limit raise it to 12 with no scroll bar.
        /// </summary>
        private DataGridViewComboBoxCell CreateComboBox(IEnumerable<WizardExternalCellValue> values)
        {
            var dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
            dataGridViewComboBoxCell.DisplayStyleForCurrentCellOnly = true;
            dataGridViewComboBoxCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            dataGridViewComboBoxCell.Items.Add(WizardExternalCellValue.Unspecified);
            dataGridViewComboBoxCell.Items.AddRange(values.ToArray());
            // Starts at 1 so an empty measure cannot give a zero width.
            int maxItemWidth = 1;
            foreach (var dropDownItem in dataGridViewComboBoxCell.Items)
            {
                maxItemWidth = Math.Max(TextRenderer.MeasureText(dropDownItem.ToString(), dgvFieldMapping.DefaultCellStyle.Font).Width, maxItemWidth);
            }

            if (dataGridViewComboBoxCell.Items.Count > dataGridViewComboBoxCell.MaxDropDownItems)
            {
                dataGridViewComboBoxCell.MaxDropDownItems = dataGridViewComboBoxCell.Items.Count > 20 ? 20 : dataGridViewComboBoxCell.Items.Count;
            }

            if (dataGridViewComboBoxCell.Items.Count > dataGridViewComboBoxCell.MaxDropDownItems)
            {
                maxItemWidth += SystemInformation.VerticalScrollBarWidth;
            }

            // The drop-down only grows; it is never narrowed below its current width.
            if (maxItemWidth > dataGridViewComboBoxCell.DropDownWidth)
            {
                dataGridViewComboBoxCell.DropDownWidth = maxItemWidth;
            }

            return dataGridViewComboBoxCell;
        } 

        /// <summary>
        /// The static Equals calls the item's own Equals, so WizardFieldInfo values match by name
        /// and alias, ignoring case. No match selects Unspecified.
        /// </summary>
        private WizardExternalCellValue SelectExternalItem(DataGridViewComboBoxCell cell, object selectedObject)
        {
            foreach (WizardExternalCellValue wrapperItem in cell.Items)
            {
                if (Equals(wrapperItem.Value, selectedObject))
                {
                    cell.Value = wrapperItem;
                    return wrapperItem;
                }
            }

            cell.Value = WizardExternalCellValue.Unspecified;
            return WizardExternalCellValue.Unspecified;
        }

        /// <summary>
        /// Sorted case-insensitively by name, so combo boxes list external fields alphabetically. A
        /// later field with the same name in another case replaces the earlier one.
        /// </summary>
        private SortedDictionary<string, WizardFieldInfo> GetExternalFields()
        {
            var result = new SortedDictionary<string, WizardFieldInfo>(StringComparer.CurrentCultureIgnoreCase);
            IFields fields = m_externalTable.Fields;
            int fieldCount = fields.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                IField field = fields.get_Field(i);

                // ignore the field of Geometry type
                if (field.Type != esriFieldType.esriFieldTypeGeometry)
                {
                    result[field.Name] = new WizardFieldInfo(field.Name, field.AliasName, false, null);
                }
                // Each COM field is released once its name and alias are copied.
                CommonUtils.ReleaseComObject(field);
                field = null;
            }
            CommonUtils.ReleaseComObject(fields);
            fields = null;
            return result;
        }

        /// <summary>
        /// Keyed by FOG internal name, while each WizardFieldInfo carries the geodatabase field
        /// name. Invisible and non-editable fields, geometry fields and fields without a
        /// geodatabase field get no entry.
        /// </summary>
        private Dictionary<string, WizardFieldInfo> GetFogFields()
        {
            var fogFields = new Dictionary<string, WizardFieldInfo>(StringComparer.CurrentCultureIgnoreCase);
            foreach (IFogField fogField in m_fogElement.Fields)
            {
                if (!fogField.IsInvisible)
                {
                    IField field = fogField.ESRIField;
                    if (field != null && field.Editable && field.Type != esriFieldType.esriFieldTypeGeometry)
                    {
                        SpecialFieldValueBase specialFieldValue = null;
                        if (m_specialFields != null)
                        {
                            // TryGetValue leaves specialFieldValue null when the field has no
                            // special rules.
                            m_specialFields.TryGetValue(fogField.InternalName, out specialFieldValue);
                        }
                        fogFields[fogField.InternalName] = new WizardFieldInfo(field.Name, field.AliasName, fogField.IsRequired, specialFieldValue);
                    }
                }
            }

            return fogFields;
        }
        #endregion // Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer components released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeImportWizardFieldMappingDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grbExternalFeatureClassInfo = new System.Windows.Forms.GroupBox();
            this.txtSpatialReference = new System.Windows.Forms.TextBox();
            this.txtFeatureClassShapeType = new System.Windows.Forms.TextBox();
            this.txtFeatureClassShapeFieldName = new System.Windows.Forms.TextBox();
            this.lblSpatialReference = new System.Windows.Forms.Label();
            this.txtFeatureClassOIDFieldName = new System.Windows.Forms.TextBox();
            this.lblShapeType = new System.Windows.Forms.Label();
            this.txtFeatureClassName = new System.Windows.Forms.TextBox();
            this.lblShapeFieldName = new System.Windows.Forms.Label();
            this.lblObjectIDFieldName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.dgvFieldMapping = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.columnFOGFields = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnExternalFields = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.grbExternalFeatureClassInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFieldMapping)).BeginInit();
            this.SuspendLayout();
            // 
            // grbExternalFeatureClassInfo
            // 
            resources.ApplyResources(this.grbExternalFeatureClassInfo, "grbExternalFeatureClassInfo");
            this.grbExternalFeatureClassInfo.Controls.Add(this.txtSpatialReference);
            this.grbExternalFeatureClassInfo.Controls.Add(this.txtFeatureClassShapeType);
            this.grbExternalFeatureClassInfo.Controls.Add(this.txtFeatureClassShapeFieldName);
            this.grbExternalFeatureClassInfo.Controls.Add(this.lblSpatialReference);
            this.grbExternalFeatureClassInfo.Controls.Add(this.txtFeatureClassOIDFieldName);
            this.grbExternalFeatureClassInfo.Controls.Add(this.lblShapeType);
            this.grbExternalFeatureClassInfo.Controls.Add(this.txtFeatureClassName);
            this.grbExternalFeatureClassInfo.Controls.Add(this.lblShapeFieldName);
            this.grbExternalFeatureClassInfo.Controls.Add(this.lblObjectIDFieldName);
            this.grbExternalFeatureClassInfo.Controls.Add(this.lblName);
            this.grbExternalFeatureClassInfo.Name = "grbExternalFeatureClassInfo";
            this.grbExternalFeatureClassInfo.TabStop = false;
            // 
            // txtSpatialReference
            // 
            resources.ApplyResources(this.txtSpatialReference, "txtSpatialReference");
            this.txtSpatialReference.Name = "txtSpatialReference";
            this.txtSpatialReference.ReadOnly = true;
            // 
            // txtFeatureClassShapeType
            // 
            resources.ApplyResources(this.txtFeatureClassShapeType, "txtFeatureClassShapeType");
            this.txtFeatureClassShapeType.Name = "txtFeatureClassShapeType";
            this.txtFeatureClassShapeType.ReadOnly = true;
            // 
            // txtFeatureClassShapeFieldName
            // 
            resources.ApplyResources(this.txtFeatureClassShapeFieldName, "txtFeatureClassShapeFieldName");
            this.txtFeatureClassShapeFieldName.Name = "txtFeatureClassShapeFieldName";
            this.txtFeatureClassShapeFieldName.ReadOnly = true;
            // 
            // lblSpatialReference
            // 
            resources.ApplyResources(this.lblSpatialReference, "lblSpatialReference");
            this.lblSpatialReference.Name = "lblSpatialReference";
            // 
            // txtFeatureClassOIDFieldName
            // 
            resources.ApplyResources(this.txtFeatureClassOIDFieldName, "txtFeatureClassOIDFieldName");
            this.txtFeatureClassOIDFieldName.Name = "txtFeatureClassOIDFieldName";
            this.txtFeatureClassOIDFieldName.ReadOnly = true;
            // 
            // lblShapeType
            // 
            resources.ApplyResources(this.lblShapeType, "lblShapeType");
            this.lblShapeType.Name = "lblShapeType";
            // 
            // txtFeatureClassName
            // 
            resources.ApplyResources(this.txtFeatureClassName, "txtFeatureClassName");
            this.txtFeatureClassName.Name = "txtFeatureClassName";
            this.txtFeatureClassName.ReadOnly = true;
            // 
            // lblShapeFieldName
            // 
            resources.ApplyResources(this.lblShapeFieldName, "lblShapeFieldName");
            this.lblShapeFieldName.Name = "lblShapeFieldName";
            // 
            // lblObjectIDFieldName
            // 
            resources.ApplyResources(this.lblObjectIDFieldName, "lblObjectIDFieldName");
            this.lblObjectIDFieldName.Name = "lblObjectIDFieldName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // dgvFieldMapping
            // 
            this.dgvFieldMapping.AllowUserToAddRows = false;
            this.dgvFieldMapping.AllowUserToDeleteRows = false;
            this.dgvFieldMapping.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Linen;
            this.dgvFieldMapping.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.dgvFieldMapping, "dgvFieldMapping");
            this.dgvFieldMapping.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFieldMapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFieldMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFieldMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFOGFields,
            this.columnExternalFields});
            this.dgvFieldMapping.MultiSelect = false;
            this.dgvFieldMapping.Name = "dgvFieldMapping";
            this.dgvFieldMapping.RowHeadersVisible = false;
            this.dgvFieldMapping.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dgvFieldMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // columnFOGFields
            // 
            this.columnFOGFields.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.columnFOGFields, "columnFOGFields");
            this.columnFOGFields.Name = "columnFOGFields";
            this.columnFOGFields.ReadOnly = true;
            this.columnFOGFields.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnExternalFields
            // 
            this.columnExternalFields.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnExternalFields.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.columnExternalFields.DisplayStyleForCurrentCellOnly = true;
            resources.ApplyResources(this.columnExternalFields, "columnExternalFields");
            this.columnExternalFields.MaxDropDownItems = 16;
            this.columnExternalFields.Name = "columnExternalFields";
            // 
            // FOGHEImportWizardFieldMappingDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.dgvFieldMapping);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbExternalFeatureClassInfo);
            this.Name = "FOGHEImportWizardFieldMappingDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.grbExternalFeatureClassInfo.ResumeLayout(false);
            this.grbExternalFeatureClassInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFieldMapping)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grbExternalFeatureClassInfo;
        private System.Windows.Forms.TextBox txtFeatureClassShapeType;
        private System.Windows.Forms.TextBox txtFeatureClassShapeFieldName;
        private System.Windows.Forms.TextBox txtFeatureClassOIDFieldName;
        private System.Windows.Forms.Label lblShapeType;
        private System.Windows.Forms.TextBox txtFeatureClassName;
        private System.Windows.Forms.Label lblShapeFieldName;
        private System.Windows.Forms.Label lblObjectIDFieldName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Per-row cells created in FillDataGrid replace the column's default cell type in the
        /// external column.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvFieldMapping;
        private System.Windows.Forms.TextBox txtSpatialReference;
        private System.Windows.Forms.Label lblSpatialReference;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFOGFields;
        private DataGridViewComboBoxColumn columnExternalFields;
        #endregion Windows Form Designer generated code
    }
}
