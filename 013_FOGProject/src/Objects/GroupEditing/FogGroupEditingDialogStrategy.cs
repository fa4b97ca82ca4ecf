using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// Logic of the group-editing dialog: the form hands over its controls, the strategy lists the
    /// editable layers, loads the chosen layer's objects into the grid through the group-editing
    /// session, hosts the layer's group control for changing the checked objects at once, and
    /// saves through the session on Apply and OK. A derived strategy supplies the layer filter.
    /// </summary>
    public abstract class FogGroupEditingDialogStrategy : IDisposable
    {
        private const int CHECK_COLUMN = 0;

        protected IFogProject m_project;

        private readonly bool m_showSelectionOnly;
        private readonly IBelnoTra m_extension;
        private readonly ApplicationContext m_appContext;
        private readonly EditModeOnlyControlsMediator m_editModeMediator = new EditModeOnlyControlsMediator();
        private readonly ReentrancyBlocker m_locker = new ReentrancyBlocker();
        private readonly Dictionary<string, GroupValueFormats> m_valueFormats = new Dictionary<string, GroupValueFormats>();
        private readonly Color m_selectedRowColor = Color.FromArgb(220, 255, 255);
        private readonly Color m_changedRowColor = Color.FromArgb(255, 200, 200);
        private readonly Color m_changedCellColor = Color.FromArgb(255, 220, 220);
        private BaseEditableLayersControlStrategy m_layersStrategy;
        private IFogGroupObjectControl m_currentObjectControl;
        private string m_currentName;
        private string m_gridLayerName;
        private Size m_initSize;
        private bool m_initialized;

        protected FogGroupEditingDialogStrategy(IFogProject project, bool showSelectionOnly)
        {
            m_project = project;
            m_showSelectionOnly = showSelectionOnly;
            m_extension = project.Structure.Extension;
            m_appContext = new ApplicationContext(project.Structure.Application);
            GroupEditingSession = project.Structure.StartGroupEditing();
        }

        public Form MainForm { get; set; }

        public ComboBox LayerComboBox { get; set; }

        public Button ApplyButton { get; set; }

        public Button OkButton { get; set; }

        public Button CancelButton { get; set; }

        public DataGridView GridView { get; set; }

        public Panel PanelObjectContainer { get; set; }

        public Panel PanelTableContainer { get; set; }

        public SelectionModificationControl SelectionModificationManagerControl { get; set; }

        public IFogGroupEditingContext GroupEditingSession { get; }

        protected abstract BaseEditableLayersControlStrategy GetEditableLayersControlStrategy();

        /// <summary>
        /// Runs once the form's controls are assigned and the form loads: wires the controls and
        /// fills the layer list in the starting selection mode.
        /// </summary>
        public void Initialize()
        {
            m_initSize = MainForm.Size;

            m_editModeMediator.AddButton(ApplyButton);
            m_editModeMediator.AddButton(OkButton);
            m_editModeMediator.Initialize(m_extension.Editor.EditorEvents);
            m_editModeMediator.SetEnabledState(m_appContext.IsWorkspaceInEditState(m_project.Structure.Workspace));
            m_extension.ProjectRepository.OnCurrentProjectChanged += OnCurrentProjectChanged;

            ApplyButton.Click += ApplyButton_Click;
            OkButton.Click += OkButton_Click;
            CancelButton.Click += CancelButton_Click;

            GridView.AllowUserToAddRows = false;
            GridView.AllowUserToDeleteRows = false;
            GridView.CurrentCellDirtyStateChanged += GridView_CurrentCellDirtyStateChanged;
            GridView.CellValueChanged += GridView_CellValueChanged;
            GridView.ColumnHeaderMouseClick += GridView_ColumnHeaderMouseClick;
            GridView.ColumnWidthChanged += GridView_ColumnWidthChanged;

            SelectionModificationManagerControl.SelectAllClick += (s, e) => CheckRows(row => true);
            SelectionModificationManagerControl.SelectNoneClick += (s, e) => CheckRows(row => false);
            SelectionModificationManagerControl.InvertSelectionClick += (s, e) => CheckRows(row => !IsChecked(row));
            SelectionModificationManagerControl.RestoreSelectionClick += (s, e) => CheckRows(row => GetObject(row).Parameters.IsFromSelection);

            m_layersStrategy = GetEditableLayersControlStrategy();
            // The starting mode is set before subscribing, so it does not fill the list twice.
            m_layersStrategy.ShowSelectionOnly = m_showSelectionOnly;
            m_layersStrategy.SelectionOrFilterChanged += LayersStrategy_SelectionOrFilterChanged;
            LayerComboBox.SelectedIndexChanged += LayerComboBox_SelectedIndexChanged;
            m_initialized = true;

            UpdateLayers();
        }

        public void Dispose()
        {
            if (!m_initialized)
            {
                return;
            }
            m_initialized = false;
            m_extension.ProjectRepository.OnCurrentProjectChanged -= OnCurrentProjectChanged;
            m_layersStrategy.SelectionOrFilterChanged -= LayersStrategy_SelectionOrFilterChanged;
            DetachObjectControl();
            m_editModeMediator.Dispose();
            m_appContext.ActivateApplicationWindow();
        }

        /// <summary>
        /// A nesting counter, not a thread lock: while it is entered, the handlers that rebuild the
        /// list or the rows return at once.
        /// </summary>
        private sealed class ReentrancyBlocker : IDisposable
        {
            private int m_counter;

            public bool Blocked
            {
                get { return m_counter > 0; }
            }

            public IDisposable Enter()
            {
                m_counter++;
                return this;
            }

            void IDisposable.Dispose()
            {
                m_counter--;
            }
        }

        /// <summary>
        /// Sorts rows by one field's stored values, not the display text. Values of different types
        /// compare as equal; null sorts first in ascending order.
        /// </summary>
        private sealed class RowComparer : IComparer
        {
            private readonly int m_fieldIndex;
            private readonly IFogElementGroupEditingPresentation m_presentation;

            public RowComparer(IFogElementGroupEditingPresentation presentation, int fieldIndex)
            {
                m_presentation = presentation;
                m_fieldIndex = fieldIndex;
            }

            public int Compare(object x, object y)
            {
                object valueX, valueY;
                ((IFogGroupEditedObject)((DataGridViewRow)x).Tag).Values.TryGetValue(m_fieldIndex, out valueX);
                ((IFogGroupEditedObject)((DataGridViewRow)y).Tag).Values.TryGetValue(m_fieldIndex, out valueY);
                int result = 0;
                if (valueX == null || valueY == null)
                {
                    result = valueX == null ? (valueY == null ? 0 : -1) : 1;
                }
                else if (valueX.GetType() == valueY.GetType() && valueX is IComparable)
                {
                    result = ((IComparable)valueX).CompareTo(valueY);
                }
                return m_presentation.SortOrder == SortOrder.Descending ? -result : result;
            }
        }

        private static IFogGroupEditedObject GetObject(DataGridViewRow row)
        {
            return (IFogGroupEditedObject)row.Tag;
        }

        private static bool IsChecked(DataGridViewRow row)
        {
            return row.Cells[CHECK_COLUMN].Value is bool && (bool)row.Cells[CHECK_COLUMN].Value;
        }

        private IEnumerable<DataGridViewRow> CheckedRows
        {
            get { return GridView.Rows.Cast<DataGridViewRow>().Where(IsChecked); }
        }

        private void OnCurrentProjectChanged()
        {
            MainForm.Close();
        }

        private void LayersStrategy_SelectionOrFilterChanged(object sender, EventArgs e)
        {
            UpdateLayers();
        }

        private void LayerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCurrentLayer();
        }

        /// <summary>
        /// Refills the layer list for the current filter, recomputes the included objects and
        /// shows the chosen layer once, after the lock.
        /// </summary>
        private void UpdateLayers()
        {
            if (m_locker.Blocked)
            {
                return;
            }
            using (new WaitCursorHelper().Start())
            {
                using (m_locker.Enter())
                {
                    try
                    {
                        m_layersStrategy.FillLayers(GroupEditingSession);
                        m_layersStrategy.UpdateIncludedObjects();
                    }
                    catch (Exception error)
                    {
                        CommonUtils.ShowErrorMessage(MainForm, error.ToString());
                    }
                }
                UpdateCurrentLayer();
            }
        }

        /// <summary>
        /// Loads the chosen layer's objects through the session and shows those the layers
        /// strategy includes. Columns are rebuilt only when the layer changes.
        /// </summary>
        private void UpdateCurrentLayer()
        {
            if (m_locker.Blocked)
            {
                return;
            }
            using (m_locker.Enter())
            {
                try
                {
                    var currentName = m_layersStrategy.SelectedLayerName;
                    if (m_gridLayerName != currentName)
                    {
                        GridView.Columns.Clear();
                        m_gridLayerName = null;
                    }
                    GridView.Rows.Clear();
                    if (currentName != null)
                    {
                        var group = GroupEditingSession.GetObjectGroup(currentName);
                        group.Load(m_layersStrategy.ShowSelectionOnly, m_layersStrategy.Filter);
                        if (m_gridLayerName == null)
                        {
                            CreateColumns(group.Presentation);
                            m_gridLayerName = currentName;
                        }
                        var formats = GetValueFormats(group);
                        var rows = new List<DataGridViewRow>();
                        foreach (var editedObject in group.Objects.Where(m_layersStrategy.IsIncludedObject))
                        {
                            var row = new DataGridViewRow { Tag = editedObject };
                            row.CreateCells(GridView);
                            row.Cells[CHECK_COLUMN].Value = editedObject.Parameters.IsUsed;
                            UpdateRowCells(row, group.Presentation, formats);
                            rows.Add(row);
                        }
                        GridView.Rows.AddRange(rows.ToArray());
                        SortRows(group.Presentation);
                    }
                }
                catch (Exception error)
                {
                    CommonUtils.ShowErrorMessage(MainForm, error.ToString());
                }
            }
            UpdateCurrentGroupObject();
        }

        private void CreateColumns(IFogElementGroupEditingPresentation presentation)
        {
            GridView.Columns.Add(new DataGridViewCheckBoxColumn
            {
                Width = 22,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            foreach (var fogName in presentation.FieldOrder)
            {
                var column = presentation[fogName];
                GridView.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Tag = fogName,
                    Name = fogName,
                    HeaderText = column.Caption,
                    Width = column.Width,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                });
            }
        }

        private GroupValueFormats GetValueFormats(IFogElementGroupEditing group)
        {
            GroupValueFormats formats;
            if (!m_valueFormats.TryGetValue(group.Name, out formats))
            {
                formats = new GroupValueFormats(group);
                m_valueFormats.Add(group.Name, formats);
            }
            return formats;
        }

        /// <summary>
        /// Writes the object's values as table text; changed cells and their row are tinted,
        /// objects from the map selection have their own tint.
        /// </summary>
        private void UpdateRowCells(DataGridViewRow row, IFogElementGroupEditingPresentation presentation, GroupValueFormats formats)
        {
            var editedObject = GetObject(row);
            var changedFields = editedObject.ChangedFields;
            row.DefaultCellStyle.BackColor = changedFields.Count > 0
                                                 ? m_changedRowColor
                                                 : editedObject.Parameters.IsFromSelection ? m_selectedRowColor : Color.Empty;
            for (var i = CHECK_COLUMN + 1; i < GridView.Columns.Count; i++)
            {
                var fieldIndex = presentation[(string)GridView.Columns[i].Tag].FieldIndex;
                object value;
                var cell = row.Cells[i];
                cell.Value = editedObject.Values.TryGetValue(fieldIndex, out value) ? formats.ToTableValue(fieldIndex, value) : null;
                cell.Style.BackColor = changedFields.Contains(fieldIndex) ? m_changedCellColor : Color.Empty;
            }
        }

        private void SortRows(IFogElementGroupEditingPresentation presentation)
        {
            if (presentation.SortedField == null || presentation.SortOrder == SortOrder.None || !GridView.Columns.Contains(presentation.SortedField))
            {
                return;
            }
            GridView.Sort(new RowComparer(presentation, presentation[presentation.SortedField].FieldIndex));
            GridView.Columns[presentation.SortedField].HeaderCell.SortGlyphDirection = presentation.SortOrder;
        }

        private void GridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var fogName = GridView.Columns[e.ColumnIndex].Tag as string;
            if (fogName == null || m_gridLayerName == null)
            {
                return;
            }
            var presentation = GroupEditingSession.GetObjectGroup(m_gridLayerName).Presentation;
            if (presentation.SortedField == fogName)
            {
                presentation.SortOrder = presentation.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                if (presentation.SortedField != null && GridView.Columns.Contains(presentation.SortedField))
                {
                    GridView.Columns[presentation.SortedField].HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                presentation.SortedField = fogName;
                presentation.SortOrder = SortOrder.Ascending;
            }
            SortRows(presentation);
        }

        private void GridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var fogName = e.Column.Tag as string;
            if (fogName != null && m_gridLayerName != null)
            {
                GroupEditingSession.GetObjectGroup(m_gridLayerName).Presentation[fogName].Width = e.Column.Width;
            }
        }

        private void GridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box change is committed at once, so the counts follow each click.
            if (GridView.IsCurrentCellDirty && GridView.CurrentCell.ColumnIndex == CHECK_COLUMN)
            {
                GridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void GridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != CHECK_COLUMN)
            {
                return;
            }
            var row = GridView.Rows[e.RowIndex];
            GetObject(row).Parameters.IsUsed = IsChecked(row);
            if (!m_locker.Blocked)
            {
                UpdateControls(null);
            }
        }

        private void CheckRows(Func<DataGridViewRow, bool> isChecked)
        {
            using (m_locker.Enter())
            {
                GridView.EndEdit();
                foreach (DataGridViewRow row in GridView.Rows)
                {
                    var value = isChecked(row);
                    row.Cells[CHECK_COLUMN].Value = value;
                    GetObject(row).Parameters.IsUsed = value;
                }
            }
            UpdateControls(null);
        }

        /// <summary>
        /// When the layer changes, hosts that layer's group control in the object panel and fits
        /// the form to it; then refreshes the shared values of the checked objects.
        /// </summary>
        private void UpdateCurrentGroupObject()
        {
            if (m_locker.Blocked)
            {
                return;
            }
            using (m_locker.Enter())
            {
                try
                {
                    var currentName = m_layersStrategy.SelectedLayerName;
                    if (m_currentName != currentName)
                    {
                        PanelTableContainer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        PanelObjectContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                        DetachObjectControl();
                        m_currentName = currentName;
                        m_currentObjectControl = currentName != null ? m_project.Structure.ObjectGroupFactory.GetGroupControl(currentName) : null;
                        MainForm.MinimumSize = Size.Empty;
                        if (m_currentObjectControl != null)
                        {
                            m_currentObjectControl.OnChangeGroupValue += OnChangeGroupValue;
                            m_currentObjectControl.ParameterChangeRequested += OnChangeGroupParameter;
                            var control = m_currentObjectControl.GroupControl;
                            control.Visible = false;
                            PanelObjectContainer.Controls.Add(control);
                            // The form grows or shrinks by the gap, so the panel ends up exactly
                            // the control's height.
                            MainForm.Height -= PanelObjectContainer.Height - control.Height;
                            MainForm.MinimumSize = new Size(Math.Max(m_initSize.Width, PanelObjectContainer.Width), m_initSize.Height + control.Height);
                        }
                        else
                        {
                            MainForm.Height -= PanelObjectContainer.Height;
                            MainForm.MinimumSize = m_initSize;
                        }
                        var workingArea = Screen.PrimaryScreen.WorkingArea;
                        MainForm.Width = Math.Min(MainForm.Width, workingArea.Width - 20);
                        MainForm.Height = Math.Min(MainForm.Height, workingArea.Height - 20);

                        PanelTableContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        PanelObjectContainer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    }
                    UpdateControls(null);
                    (m_currentObjectControl as FogObjectControl)?.AfterInit();
                }
                catch (Exception error)
                {
                    CommonUtils.ShowErrorMessage(MainForm, error.ToString());
                }
            }
        }

        private void DetachObjectControl()
        {
            if (m_currentObjectControl == null)
            {
                return;
            }
            m_currentObjectControl.OnChangeGroupValue -= OnChangeGroupValue;
            m_currentObjectControl.ParameterChangeRequested -= OnChangeGroupParameter;
            var control = m_currentObjectControl.GroupControl;
            PanelObjectContainer.Controls.Remove(control);
            control.Dispose();
            m_currentObjectControl = null;
        }

        /// <summary>
        /// Sends each field's shared value, average, minimum and maximum over the checked objects
        /// to the group control. A null argument refreshes every field after a reset.
        /// </summary>
        private void UpdateControls(string forFieldOnly)
        {
            if (m_currentObjectControl == null || m_currentName == null)
            {
                return;
            }
            if (forFieldOnly == null)
            {
                m_currentObjectControl.ResetGroupValues();
            }
            var group = GroupEditingSession.GetObjectGroup(m_currentName);
            var checkedObjects = CheckedRows.Select(GetObject).ToList();
            var anyValue = false;
            foreach (var pair in group.Presentation.FieldIndexes)
            {
                if (forFieldOnly != null && forFieldOnly != pair.Value)
                {
                    continue;
                }
                var values = new Dictionary<int, object>();
                foreach (var editedObject in checkedObjects)
                {
                    object value;
                    if (editedObject.Values.TryGetValue(pair.Key, out value))
                    {
                        values[editedObject.OID] = value;
                    }
                }
                if (values.Count == 0)
                {
                    continue;
                }
                anyValue = true;
                var first = values.Values.First();
                var isSame = values.Values.All(value => CommonUtils.AreObjectsEqual(first, value));
                double average = double.NaN, min = double.NaN, max = double.NaN;
                var field = group.Element.Fields.FindESRIField(pair.Value);
                if (field != null && field.Type == esriFieldType.esriFieldTypeDouble)
                {
                    // Null and NaN values are not counted.
                    var numbers = values.Values.Where(value => value != null && !(value is DBNull))
                                        .Select(Convert.ToDouble).Where(number => !double.IsNaN(number)).ToList();
                    if (numbers.Count > 0)
                    {
                        average = numbers.Average();
                        min = numbers.Min();
                        max = numbers.Max();
                    }
                }
                m_currentObjectControl.UpdateSingleGroupValue(new FogGroupEditingValue
                {
                    FieldName = pair.Value,
                    SameValueForAll = isSame ? first : null,
                    IsSameValueForAll = isSame,
                    Values = values,
                    Average = average,
                    Min = min,
                    Max = max
                });
            }
            if (forFieldOnly == null)
            {
                // Hidden while no checked object has a value to show.
                m_currentObjectControl.GroupControl.Visible = anyValue;
            }
        }

        /// <summary>
        /// Writes the value set in the group control to every checked object that holds another
        /// value, runs the layer's calculation for it and refreshes the rows and shared values.
        /// </summary>
        private void OnChangeGroupValue(string fieldName, object value)
        {
            try
            {
                var group = GroupEditingSession.GetObjectGroup(m_currentName);
                var element = group.Element;
                var fieldIndex = element.Fields.FindESRIIndex(fieldName);
                if (fieldIndex < 0)
                {
                    return;
                }
                var calculation = element.FogObjectGroup.GroupEditing as IFogObjectGroupEditingImpl;
                var newValue = GetValidRealValue(element.Fields[fieldName], value);
                var formats = GetValueFormats(group);
                var changedFields = new List<string> { fieldName };
                foreach (var row in CheckedRows.ToList())
                {
                    var editedObject = GetObject(row);
                    object oldValue;
                    if (!editedObject.Values.TryGetValue(fieldIndex, out oldValue) || CommonUtils.AreObjectsEqual(oldValue, newValue))
                    {
                        continue;
                    }
                    editedObject.Values[fieldIndex] = newValue;
                    if (calculation != null && editedObject is FogGroupEditedObject)
                    {
                        changedFields.AddRange(calculation.PerformCalculation(fieldName, (FogGroupEditedObject)editedObject));
                    }
                    UpdateRowCells(row, group.Presentation, formats);
                }
                foreach (var changedField in changedFields.Where(name => !string.IsNullOrEmpty(name)).Distinct())
                {
                    UpdateControls(changedField);
                }
            }
            catch (Exception error)
            {
                CommonUtils.ShowErrorMessage(MainForm, error.ToString());
            }
        }

        /// <summary>
        /// A bool from the control is stored as short for Boolean fields: true becomes -1, false 0.
        /// </summary>
        private static object GetValidRealValue(IFogField field, object value)
        {
            if (value is bool && field != null && field.StructureFieldType == StructureFieldType.Boolean)
            {
                return (short)((bool)value ? -1 : 0);
            }
            return value;
        }

        private void OnChangeGroupParameter(object sender, ChangeParameterEventArgs e)
        {
            if (e.Modifier == null)
            {
                throw new InvalidOperationException("Modifier is not specified");
            }
            foreach (var row in CheckedRows)
            {
                e.Modifier.Invoke(GetObject(row).Parameters);
            }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A click by key or by code moves the focus to the button first, as a mouse click
                // does, so the field still being typed in hands on its value.
                ApplyButton.Focus();
                if (!ValidateItems(false))
                {
                    return;
                }
                ApplyChanges();
                // Reloads the rows so values and tints show the saved state.
                UpdateCurrentLayer();
            }
            catch (Exception error)
            {
                CommonUtils.ShowErrorMessage(MainForm, error.ToString());
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                OkButton.Focus();
                if (ValidateItems(true))
                {
                    ApplyChanges();
                    MainForm.DialogResult = DialogResult.OK;
                    MainForm.Close();
                }
                else if (!MainForm.IsDisposed)
                {
                    MainForm.DialogResult = DialogResult.None;
                }
            }
            catch (Exception error)
            {
                CommonUtils.ShowErrorMessage(MainForm, error.ToString());
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            MainForm.DialogResult = DialogResult.Cancel;
            MainForm.Close();
        }

        private void ApplyChanges()
        {
            GridView.EndEdit();
            GroupEditingSession.Save();
            m_appContext.DefaultMapContext.Refresh();
        }

        /// <summary>
        /// The shown objects of every listed layer that has a group control.
        /// </summary>
        private IEnumerable<KeyValuePair<IFogElementGroupEditing, List<IFogGroupEditedObject>>> GetValidatedGroups()
        {
            foreach (var name in m_layersStrategy.LayerNames.ToList())
            {
                var control = m_project.Structure.ObjectGroupFactory.GetGroupControl(name);
                if (control == null)
                {
                    continue;
                }
                control.GroupControl?.Dispose();
                var group = GroupEditingSession.GetObjectGroup(name);
                yield return new KeyValuePair<IFogElementGroupEditing, List<IFogGroupEditedObject>>(
                    group, group.Objects.Where(m_layersStrategy.IsIncludedObject).ToList());
            }
        }

        /// <summary>
        /// Returns true when saving may go ahead. Errors always block the save; answering Yes to
        /// them before exit closes the dialog unsaved. Warnings may be repaired, kept or (before
        /// exit) cancelled.
        /// </summary>
        private bool ValidateItems(bool beforeExit)
        {
            var unValidatedResults = new List<IFogObjectValidationResult>();
            var validationResultType = FogObjectValidationResultTypes.None;
            foreach (var pair in GetValidatedGroups())
            {
                var groupEditing = pair.Key.Element.FogObjectGroup.GroupEditing;
                groupEditing.PrepareValidation();
                foreach (var editedObject in pair.Value)
                {
                    var result = groupEditing.ValidateItemFromGroupEditing(editedObject);
                    if (result != null && !result.Validated)
                    {
                        unValidatedResults.Add(result);
                        validationResultType |= result.ValidationResultType;
                    }
                }
            }
            if (unValidatedResults.Count == 0)
            {
                return true;
            }
            using (var form = new DetailedWarningForm())
            {
                form.ValidationResults = unValidatedResults;
                if ((validationResultType & FogObjectValidationResultTypes.Error) == FogObjectValidationResultTypes.Error)
                {
                    form.Message = beforeExit ? Resources.ERROR_QUESTION_FOGOBJECT_VALIDATION : Resources.ERROR_FOG_OBJECT_VALIDATION;
                    form.Buttons = beforeExit ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
                    if (form.ShowDialog(MainForm) == DialogResult.Yes)
                    {
                        MainForm.DialogResult = DialogResult.Cancel;
                        MainForm.Close();
                    }
                    return false;
                }
                if ((validationResultType & FogObjectValidationResultTypes.Warning) == FogObjectValidationResultTypes.Warning)
                {
                    form.Message = Resources.WARNINGS_QUESTION_FOGOBJECT_VALIDATION;
                    form.Buttons = beforeExit ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
                    var dialogResult = form.ShowDialog(MainForm);
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return false;
                    }
                    if (dialogResult == DialogResult.Yes)
                    {
                        RepairWarnings();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs each layer's own warning repair over its shown objects.
        /// </summary>
        private void RepairWarnings()
        {
            var affected = new List<int>();
            foreach (var pair in GetValidatedGroups())
            {
                var groupEditing = pair.Key.Element.FogObjectGroup.GroupEditing;
                foreach (var editedObject in pair.Value)
                {
                    groupEditing.RepairWarnings(editedObject.Values, affected);
                    affected.Clear();
                }
            }
        }
    }
}
