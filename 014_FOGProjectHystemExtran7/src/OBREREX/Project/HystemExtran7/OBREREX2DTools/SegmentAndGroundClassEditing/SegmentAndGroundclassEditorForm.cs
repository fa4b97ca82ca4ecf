/*
 * Loads the table.xml of the 2D model chosen in the combo box, binds its ground classes and
 * segment classes to two grids, and writes the edited table back when OK is pressed. The
 * constructor swaps the designer button columns for disable-button columns and preselects the
 * model remembered from the last save. OnLoad and every model switch call TryShowTableFileContent,
 * which resets state, loads the file, binds the grids and sets each row's locked cells and enabled
 * buttons. The validating, value-changed and content-click handlers keep those row states current
 * and open sub-dialogs that edit the bound lists in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Project.HystemExtran7.Project;
using static FOG.Project.HystemExtran7.Project.ProjectExtensions;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    /// <summary>
    ///     Diese klasse stellt den dialog zum Erstellen/Editieren
    ///     von Lauflängen- und Rauheitsklassen fürs Model dar.
    /// </summary>
    public partial class SegmentAndGroundclassEditorForm : StandardApplicationDialog
    {
        #region Konstanten

        /// <summary>
        /// Name of the table file inside the "&lt;model&gt;.model" folder of the 2D workspace.
        /// </summary>
        private const string FileName = "table.xml";
        /// <summary>
        /// Property names of the bound row objects that the grid columns are mapped to; a name with
        /// no matching property leaves its column empty.
        /// </summary>
        private const string IdFieldName = "num";
        private const string StricklerFieldName = "StricklerValue";
        private const string SegmentClassValueFieldName = "value";
        private const string SegmentClassTypeFieldName = "boundarytype";

        #endregion

        #region instance fields

        /// <summary>
        /// Die im dialogfenster aktuell angezeigte <see cref="RisoSim_table"/>
        /// </summary>
        private RisoSim_table m_tableFile;

        /// <summary>
        /// Der dateipfad von <see cref="m_tableFile"/>
        /// </summary>
        private string m_filePath;

        /// <summary>
        /// Das <see cref="IFogProject"/>
        /// </summary>
        private readonly IFogProject m_project;

        #endregion





        /// <summary>
        ///     Initialisiert eine neue <see cref="SegmentAndGroundclassEditorForm" /> Instanz.
        /// </summary>
        public SegmentAndGroundclassEditorForm(IFogProject project)
        {
            m_project = project;
            InitializeComponent();

            #region button column anpassung

            // problem: die standardnotation der buttons in der windowsform designer datei ist "templatebutton/text"
            // dieser ist im gegensatz zu nutzbarem "text/value" schreibgeschützt und nur änderbar in die Hauptdatei,
            // leider hat das aber nur teilweiße funktioniert. die lösung war den standardbutton zu löschen und einen von mir
            // eigens hergeleiteten "disabledbutton" anzufertigen. !immernoch ohne funktionserweiterung als buttons mit value/text einstellung

            var buttonText = dgvSegmentclassTimeSeriesColumn.Text;
            // The designer column is replaced by a DataGridViewDisableButtonColumn so its cells
            // can later be cast to DataGridViewDisableButtonCell; those casts fail if this swap is
            // removed. The button text is saved first so the new column shows the same label.
            dgvSegmentClasses.Columns.Remove(dgvSegmentclassTimeSeriesColumn);
            // A fresh resource manager gives the replacement column the same localized resources
            // as the one it replaces.
            var resources = new ComponentResourceManager(typeof(SegmentAndGroundclassEditorForm));

            dgvSegmentclassTimeSeriesColumn = new DataGridViewDisableButtonColumn();
            resources.ApplyResources(dgvSegmentclassTimeSeriesColumn, "dgvSegmentclassTimeSeriesColumn");
            dgvSegmentclassTimeSeriesColumn.Name = "dgvSegmentclassTimeSeriesColumn";
            dgvSegmentclassTimeSeriesColumn.Resizable = DataGridViewTriState.True;
            dgvSegmentclassTimeSeriesColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvSegmentclassTimeSeriesColumn.Text = buttonText;
            dgvSegmentclassTimeSeriesColumn.UseColumnTextForButtonValue = true;
            // Add appends at the end, which is where the designer placed this column, so the
            // column order is unchanged.
            dgvSegmentClasses.Columns.Add(dgvSegmentclassTimeSeriesColumn);


            // Same swap for the ground class grid; only the properties the designer set on the
            // original column are copied.
            buttonText = dgvGroundClassTableValuesColumn.Text;
            dgvGroundClasses.Columns.Remove(dgvGroundClassTableValuesColumn);
            dgvGroundClassTableValuesColumn = new DataGridViewDisableButtonColumn();
            resources.ApplyResources(dgvGroundClassTableValuesColumn, "dgvGroundClassTableValuesColumn");
            dgvGroundClassTableValuesColumn.Name = "dgvGroundClassTableValuesColumn";
            dgvGroundClassTableValuesColumn.Text = buttonText;
            dgvGroundClassTableValuesColumn.UseColumnTextForButtonValue = true;
            dgvGroundClasses.Columns.Add(dgvGroundClassTableValuesColumn);

            #endregion

            DialogHelpCode = FogHelpCodes.SegmentAndGroundclassEditor;

            // Without this, binding the table lists would add an extra column for every public
            // property of the row objects.
            dgvSegmentClasses.AutoGenerateColumns = false;
            dgvGroundClasses.AutoGenerateColumns = false;

            // In the designer there is no project to read. Otherwise the combo starts on the model
            // saved last, but only if its "<name>.model" folder still exists; if not, it is
            // initialized with null.
            if (DesignMode)
                return;

            // hole den letztausgewählen file und lade es
            // gibt es im unterordner "model" den ordner letztausgewählen model?
            // ja: 	combo auf letztausgewählen model schalten
            if (Directory.Exists(Path.Combine(project.GetWorkspace2D(), previouslySelectedModel + ".model")))
                cmbModel.Initialize(project, previouslySelectedModel);
            else
                cmbModel.Initialize(project, null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The file is loaded here, once the form is loading, rather than in the constructor.
            TryShowTableFileContent();
        }

        #region interne logik

        /// <summary>
        /// Dieses sub wird beim laden des fenster und beim umindizieren der modelauswahl ausgelöst
        /// </summary>
        private void TryShowTableFileContent()
        {
            // vorhandene daten löschen
            m_filePath = string.Empty;
            // Resetting first means that if the file is missing or unreadable, m_tableFile stays
            // null and btnOk_Click just closes without writing.
            m_tableFile = null;

            // Unbinding clears the previous model's rows even when the new model has no table.
            dgvGroundClasses.DataSource = null;
            dgvSegmentClasses.DataSource = null;

            // Removes an error icon left over from the previously selected model.
            errorProvider1.SetError(cmbModel, "");

            // hole letztausgewählen modelnamen aus combobox
            // look for the pathway/table.xml
            var path = this.m_project.GetWorkspace2D();
            // Example: workspace "W" and model "A" give the path W\A.model\table.xml.
            var modelname = cmbModel.SelectedId;
            path = Path.Combine(path, modelname + ".model");
            m_filePath = Path.Combine(path, FileName);

            // A missing file only shows an error icon next to the combo; the grids stay empty.
            if (!File.Exists(m_filePath))
            {
                errorProvider1.SetError(cmbModel,
                    string.Format(FOG.Project.HystemExtran7.Properties.Resources.ERROR_CANNOT_FIND_FILE, FileName, path));
                return;
            }

            // LoadFromFile returns success as a bool and hands back the table and, on failure, the
            // exception.
            if (RisoSim_table.LoadFromFile(m_filePath, out m_tableFile, out Exception ex))
            {
                dgvGroundClasses.DataSource = m_tableFile.groundclasses;

                dgvGroundclassIdColumn.DataPropertyName = IdFieldName;
                dgvGroundclassStricklerColumn.DataPropertyName = StricklerFieldName;
                // This property name is not among the constants above, so renaming it in the row
                // class also needs a change here.
                WaterLevelDependetStrickler.DataPropertyName = "IsManningWaterLevelDependent";


                dgvSegmentClasses.DataSource = m_tableFile.segmentclasses;
                dgvSegmentclassIdColumn.DataPropertyName = IdFieldName;
                dgvSegmentclassValueColumn.DataPropertyName = SegmentClassValueFieldName;

                // Combo entries for the segment type column: Value 0 to 4 is what gets stored in
                // boundarytype, DisplayName is shown. The two constant entries get a unit appended
                // to their label.
                var segmentClassTypes = new List<SegmentClassType>
                {
                    new SegmentClassType(0,
                        FOG.Project.HystemExtran7.Properties.Resources.OVERFLOW_HEIGHT + " [" + FOG.Common.Properties.Resources.UNIT_M + "]"),
                    new SegmentClassType(1,
                        FOG.Project.HystemExtran7.Properties.Resources.CONSTANT_WATER_LEVEL + " [" + FOG.Common.Properties.Resources.UNIT_M +
                        "]"),
                    new SegmentClassType(2, FOG.Project.HystemExtran7.Properties.Resources.WATER_LEVEL_TIME_SERIES),
                    new SegmentClassType(3,
                        FOG.Project.HystemExtran7.Properties.Resources.CONSTANT_INFLOW + " [" + FOG.Common.Properties.Resources.UNIT_M3_S + "]"),
                    new SegmentClassType(4, FOG.Project.HystemExtran7.Properties.Resources.INFLOW_TIME_SERIES)
                };

                // ValueMember and DisplayMember name properties of SegmentClassType; a
                // boundarytype outside 0 to 4 has no matching combo entry.
                dgvSegmentclassTypeColumn.ValueMember = "Value";
                dgvSegmentclassTypeColumn.DisplayMember = "DisplayName";
                dgvSegmentclassTypeColumn.DataSource = segmentClassTypes;
                dgvSegmentclassTypeColumn.DataPropertyName = SegmentClassTypeFieldName;
            }
            else
            {
                // The read error is shown with the exception message and nothing is bound.
                CommonUtils.ShowErrorMessage(this,
                    string.Format(FOG.Project.HystemExtran7.Properties.Resources.ERROR_CANNOT_READ_FILE, FileName) + "\n" + "\n" + ex.Message);
                return;
            }

            // Both loops assume grid row i shows list item i. Water-level dependent rows get a
            // locked, hidden Strickler cell and an enabled table button; other rows get the
            // reverse.
            for (var i = 0; i < m_tableFile.groundclasses.Count; i++)
            {
                var isDependend = m_tableFile.groundclasses[i].IsManningWaterLevelDependent;
                SetDataGridViewCellReadOnly(dgvGroundClasses.Rows[i].Cells["dgvGroundclassStricklerColumn"],
                    isDependend);

                var cell = dgvGroundClasses.Rows[i].Cells["dgvGroundClassTableValuesColumn"];
                ((DataGridViewDisableButtonCell)cell).Enabled = isDependend;
                // Invalidating repaints the cell so the new enabled state of the button is drawn.
                dgvGroundClasses.InvalidateCell(cell.ColumnIndex, cell.RowIndex);
            }

            for (var i = 0; i < m_tableFile.segmentclasses.Count; i++)
            {
                // Rows whose num is 0 or 1 are locked for both value and type, with their content
                // still visible, and never get the time series button.
                var indexIsZeroForOverflowHeight = new[] { 0, 1 }.Contains(m_tableFile.segmentclasses[i].num);
                bool isVisible;

                if (indexIsZeroForOverflowHeight)
                {
                    SetDataGridViewCellReadOnly(dgvSegmentClasses.Rows[i].Cells["dgvSegmentclassValueColumn"], true,
                        false);
                    SetDataGridViewCellReadOnly(dgvSegmentClasses.Rows[i].Cells["dgvSegmentclassTypeColumn"],
                        true, false);
                    isVisible = false;
                }
                else
                {
                    // For the other rows the button is enabled only for the two time series types,
                    // and the value cell is then locked and hidden.
                    isVisible = new[] { EHe7BoundaryConditionType.WaterlevelTimeSeries, EHe7BoundaryConditionType.InflowTimeSeries }
                        .Contains((EHe7BoundaryConditionType)m_tableFile.segmentclasses[i].boundarytype);
                    SetDataGridViewCellReadOnly(dgvSegmentClasses.Rows[i].Cells["dgvSegmentclassValueColumn"],
                        isVisible);
                }

                var cell = dgvSegmentClasses.Rows[i].Cells["dgvSegmentclassTimeSeriesColumn"];
                ((DataGridViewDisableButtonCell)cell).Enabled = isVisible;
                dgvSegmentClasses.InvalidateCell(cell.ColumnIndex, cell.RowIndex);
            }
        }

        /// <summary>
        /// Static, so all instances of the form share it. It is set only after a successful save;
        /// its initial empty value makes the constructor check a folder named ".model".
        /// </summary>
        private static string previouslySelectedModel = "";

        #endregion interne logik

        #region events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no table loaded, OK just closes. Otherwise the model folder is checked again,
            // because it may have been removed while the dialog was open.
            if (m_tableFile != null && !string.IsNullOrEmpty(m_filePath))
            {
                var modelname = cmbModel.SelectedId;
                var path = this.m_project.GetWorkspace2D();
                path = Path.Combine(path, modelname + ".model");

                if (Directory.Exists(path))
                {
                    // On a successful write, the model is remembered and the form closes. On
                    // failure, the form stays open with the error shown.
                    if (m_tableFile.SaveToFileWithEncoding(m_filePath, out Exception ex))
                    {
                        previouslySelectedModel = modelname;
                        Close();
                    }
                    else
                        CommonUtils.ShowErrorMessage(this, ex.Message);
                }
                else
                {
                    CommonUtils.ShowErrorMessage(this,
                        string.Format(FOG.Project.HystemExtran7.Properties.Resources.ERROR_DIRECTORY_DOESNT_EXIST_ANYMORE, path));
                }
            }
            else
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checks only the segment value column. An empty entry is rejected, and a non-number is
        /// rejected with the column header in the message. A parsed number goes to
        /// ValidateOverflowHeight, where a null result counts as valid. Setting e.Cancel keeps the
        /// cell in edit mode. Parsing uses the current culture: under a German culture "1,5"
        /// becomes 1.5.
        /// </summary>
        private void dgvSegmentClasses_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (dgvSegmentClasses.Columns[e.ColumnIndex].DataPropertyName != SegmentClassValueFieldName)
                return;

            if (e.FormattedValue != null && !string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out double value))
                {
                    dgvSegmentClasses.Rows[e.RowIndex].ErrorText = string.Format(
                        FOG.Project.HystemExtran7.Properties.Resources.MUST_BE_A_NUMBER_TEMPLATE,
                        dgvSegmentClasses.Columns[e.ColumnIndex].HeaderText);
                    e.Cancel = true;
                }
                else
                {
                    var validation = SegmentClassValidator.ValidateOverflowHeight(value);
                    if (!(validation?.Validated ?? true))
                    {
                        dgvSegmentClasses.Rows[e.RowIndex].ErrorText = validation.Message;
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                dgvSegmentClasses.Rows[e.RowIndex].ErrorText = FOG.Project.HystemExtran7.Properties.Resources.ERROR_VALUE_MUST_NOT_BE_EMPTY;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clears the row error once editing of a cell ends.
        /// </summary>
        private void dgvSegmentClasses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvSegmentClasses.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        /// <summary>
        /// Same checks for the Strickler column, using ValidateManningStrickler. Nothing is checked
        /// before a table is loaded, and rows marked water-level dependent are skipped because
        /// their Strickler cell is locked and hidden.
        /// </summary>
        private void dgvGroundClasses_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (m_tableFile == null)
                return;

            if (dgvGroundClasses.Columns[e.ColumnIndex].DataPropertyName != StricklerFieldName)
                return;

            if (m_tableFile.groundclasses[e.RowIndex].IsManningWaterLevelDependent) // ignoriere validierung
                return;

            if (e.FormattedValue != null && !string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out double value))
                {
                    dgvGroundClasses.Rows[e.RowIndex].ErrorText = string.Format(
                        FOG.Project.HystemExtran7.Properties.Resources.MUST_BE_A_NUMBER_TEMPLATE,
                        dgvGroundClasses.Columns[e.ColumnIndex].HeaderText);
                    e.Cancel = true;
                }
                else
                {
                    var validation = GroundClassValidator.ValidateManningStrickler(value);
                    if (!(validation?.Validated ?? true))
                    {
                        dgvGroundClasses.Rows[e.RowIndex].ErrorText = validation.Message;
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                dgvGroundClasses.Rows[e.RowIndex].ErrorText = FOG.Project.HystemExtran7.Properties.Resources.ERROR_VALUE_MUST_NOT_BE_EMPTY;
                e.Cancel = true;
            }
        }

        private void dgvGroundClasses_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvGroundClasses.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        /// <summary>
        /// Reloading replaces m_tableFile, so unsaved edits to the previously shown model are
        /// dropped.
        /// </summary>
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            TryShowTableFileContent();
        }

        #region helpbutton logik

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion helpbutton logik

        #region buttons click logik

        /// <summary>
        /// Reacts only to button cells in data rows, since the header row has index -1. The
        /// checkbox is checked again here, so a click on a disabled button opens nothing; a null
        /// checkbox value counts as false.
        /// </summary>
        private void dgvGroundClasses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
                {
                    var rowIndex = e.RowIndex;
                    var cell = dgvGroundClasses.Rows[rowIndex].Cells["WaterLevelDependetStrickler"];

                    if (!((bool?)cell.Value).GetValueOrDefault())
                        return;

                    var waterlevelValues = m_tableFile.groundclasses[rowIndex].manning_by_waterlevel;

                    // BindingList wraps the row's own list, so the dialog's edits land directly in
                    // m_tableFile. After the dialog closes, the list is sorted by water level. It
                    // is then walked from the end, so that RemoveAt does not shift entries not yet
                    // visited, and any level less than 0.001 above its predecessor is dropped.
                    // Example: 1.0, 1.0005 and 2.0 become 1.0 and 2.0.
                    using (var dialog = new WaterlevelDependentStricklerValuesDialog())
                    {
                        dialog.DataSource =
                            new BindingList<TypManningByWaterLevel>(waterlevelValues);
                        dialog.ShowDialog(this);
                        // sortiere die die waterlevel aufsteigend, und lösche duplikate
                        waterlevelValues.Sort(new CompareByWaterlevel());
                        for (var i = waterlevelValues.Count - 1; i > 0; i--)
                        {
                            if (waterlevelValues[i].waterlevel - waterlevelValues[i - 1].waterlevel < 0.001)
                                waterlevelValues.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the list handling is shown instead of escaping
                // the event handler.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Same flow for segment time series. The button works only for the two time series types.
        /// The value column title shows an inflow unit for inflow series and a metre unit for water
        /// level series.
        /// </summary>
        private void dgvSegmentClasses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
                {
                    var rowIndex = e.RowIndex;
                    var classType = m_tableFile.segmentclasses[rowIndex].boundarytype;
                    var isVisible = new[] { EHe7BoundaryConditionType.WaterlevelTimeSeries, EHe7BoundaryConditionType.InflowTimeSeries }.Contains((EHe7BoundaryConditionType)classType);

                    if (!isVisible)
                        return;

                    var timeSeriesValues =
                        m_tableFile.segmentclasses[rowIndex].time_series_tuple;

                    var title = classType == (int)EHe7BoundaryConditionType.InflowTimeSeries ? FOG.Project.HystemExtran7.Properties.Resources.INFLOW + " [" + FOG.Common.Properties.Resources.UNIT_CBM_S + "]" : FOG.Project.HystemExtran7.Properties.Resources.WATERLEVEL + " [" + FOG.Common.Properties.Resources.UNIT_M + "]";

                    using (var dialog = new TimeSeriesDialog { ValueColumnHeaderText = title })
                    {
                        dialog.DataSource =
                            new BindingList<TypeTimeSeries>(timeSeriesValues);
                        dialog.ShowDialog(this);
                        // sortiere die zeitreihe aufsteigend, und lösche duplikate
                        timeSeriesValues.Sort(new CompareByTime());
                        for (var i = timeSeriesValues.Count - 1; i > 0; i--)
                        {
                            if (timeSeriesValues[i].time - timeSeriesValues[i - 1].time < 0.001)
                                timeSeriesValues.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion button click logik

        #region enter- und leave- panel control logik

        /// <summary>
        /// A locked cell gets a light gray background, an editable one white. With
        /// hideContentIfReadonly set, a locked cell's text colour equals its background, which
        /// makes the value invisible. Otherwise the text is black. The single &amp; gives the same
        /// result as &amp;&amp; for these bools.
        /// </summary>
        private void SetDataGridViewCellReadOnly(DataGridViewCell cell, bool readOnly, bool hideContentIfReadonly = true)
        {
            cell.ReadOnly = readOnly;
            cell.Style.BackColor = readOnly ? System.Drawing.Color.LightGray : System.Drawing.Color.White;
            if (hideContentIfReadonly & readOnly)
                cell.Style.ForeColor = cell.Style.BackColor;
            else
                cell.Style.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        ///     Ereignishandler: Klassentyp geändert => Zeitreihen-Button und Wertzelle entsprechend freigeben oder sperren.
        /// </summary>
        private void dgvSegmentClasses_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The type is read from the bound row object rather than the cell, so the new value
            // must already be in the object. The button and value cell states follow the same rule
            // as in TryShowTableFileContent.
            if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex >= 0)
            {
                var rowIndex = e.RowIndex;
                var classType = m_tableFile.segmentclasses[rowIndex].boundarytype;
                var isVisible = new[] { EHe7BoundaryConditionType.WaterlevelTimeSeries, EHe7BoundaryConditionType.InflowTimeSeries }.Contains((EHe7BoundaryConditionType)classType);

                var cell = dgvSegmentClasses.Rows[rowIndex].Cells["dgvSegmentclassTimeSeriesColumn"];
                ((DataGridViewDisableButtonCell)cell).Enabled = isVisible;
                dgvSegmentClasses.InvalidateCell(cell.ColumnIndex,rowIndex);
                SetDataGridViewCellReadOnly(dgvSegmentClasses.Rows[rowIndex].Cells["dgvSegmentclassValueColumn"],
                    isVisible);
                // The value column's index is looked up through the column object instead of
                // relying on a fixed position.
                var valueColumnIndex = dgvSegmentClasses.Columns.IndexOf(dgvSegmentclassValueColumn);
                dgvSegmentClasses.InvalidateCell(valueColumnIndex, rowIndex);
            }
        }

        private void dgvGroundClasses_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var dv = (DataGridView)sender;
            if (dv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex >= 0)
            {
                var rowIndex = e.RowIndex;

                // EndEdit commits the checkbox value into the bound object, so the flag read next
                // reflects the click.
                dv.EndEdit();

                var isDependend = m_tableFile.groundclasses[rowIndex].IsManningWaterLevelDependent;

                var cell = dgvGroundClasses.Rows[rowIndex].Cells["dgvGroundClassTableValuesColumn"];
                ((DataGridViewDisableButtonCell)cell).Enabled = isDependend;
                dgvGroundClasses.InvalidateCell(cell.ColumnIndex, rowIndex);
                // The Strickler cell is locked and hidden for dependent rows, and the cell is then
                // repainted.
                SetDataGridViewCellReadOnly(dgvGroundClasses.Rows[rowIndex].Cells["dgvGroundclassStricklerColumn"],
                    isDependend, true);
                var strick = dgvGroundClasses.Columns.IndexOf(dgvGroundclassStricklerColumn);
                dgvGroundClasses.InvalidateCell(strick,rowIndex);
            }
        }


        #endregion


        #endregion events


        /// <summary>
        /// Orders entries by ascending water level; entries with exactly equal levels compare as 0.
        /// </summary>
        private class CompareByWaterlevel : IComparer<TypManningByWaterLevel>
        {
            public int Compare(TypManningByWaterLevel x, TypManningByWaterLevel y)
            {
                if (x.waterlevel < y.waterlevel)
                    return -1;
                if (x.waterlevel == y.waterlevel)
                    return 0;
                return 1;
            }
        }

        /// <summary>
        /// Orders time series entries by ascending time; entries with exactly equal times compare
        /// as 0.
        /// </summary>
        private class CompareByTime : IComparer<TypeTimeSeries>
        {
            public int Compare(TypeTimeSeries x, TypeTimeSeries y)
            {
                if (x.time < y.time)
                    return -1;
                if (x.time == y.time)
                    return 0;
                return 1;
            }
        }

        /// <summary>
        /// Item type for the segment type combo: Value is written to boundarytype, DisplayName is
        /// the visible label.
        /// </summary>
        private class SegmentClassType
        {
            public SegmentClassType(int value, string display)
            {
                Value = value;
                DisplayName = display;
            }

            public int Value { get; }

            public string DisplayName { get; }
        }
    }
}
