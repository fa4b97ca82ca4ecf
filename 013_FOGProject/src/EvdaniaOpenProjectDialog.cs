/*
 * Shows the projects of an IFogRepository in a grid, narrows them with a combo that filters on
 * "Last User", and lets the user add a project from a map file, drop one from the list or confirm
 * one, which is then returned through SelectedProject. The three-argument constructor builds
 * everything in a fixed order: hide unneeded columns, register filters, fill the project lists,
 * apply filters, sort, and set button state. m_allProjects always mirrors the repository, while
 * m_displayedProjects holds the filtered subset. m_appliedFilters tracks which combos have a
 * non-default choice. UpdateStatus runs after grid and filter events and disables OK and Delete
 * when no project is selected. In server mode, closing with OK is refused unless the chosen
 * project's version is empty or equals MASTER_TEXT.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.ProjectManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Project
{
    /// <summary>
    /// The dialog for open project command
    /// </summary>
    internal class EvdaniaOpenProjectDialog : AbstractLoadProjectDialog
    {
        /// <summary>
        /// Custom regional history task id.
        /// </summary>
        private const string OPEN_TASK_ID = "Open project dialog";

        /// <summary>
        /// Custom download regional history task id.
        /// </summary>
        private const string DOWNLOAD_TASK_ID = "Download dialog";

        /// <summary>
        /// Indicates that project is being downloaded or just open.
        /// </summary>
        private readonly bool m_serverMode;

        /// <summary>
        /// Map of applied filters.
        /// </summary>
        private readonly Dictionary<string, Filter> m_appliedFilters;

        /// <summary>
        /// Needed to work with filters.
        /// </summary>
        private class OpenFilter : Filter
        {
            /// <summary>
            /// User defined Filter.
            /// </summary>
            public object LastSelectedValue;
        }

        /// <summary>
        /// Index of mxd file path column.
        /// </summary>
        private int m_mxdFilePathColumnIndex = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="EvdaniaOpenProjectDialog"/> class.
        /// </summary>
        public EvdaniaOpenProjectDialog()
        {
            // Default task id; the three-argument constructor replaces it with DOWNLOAD_TASK_ID
            // when serverMode is true.
            m_taskID = OPEN_TASK_ID;
            InitializeComponent();
            // Starts empty, so no filter narrows the list until a combo gets an entry above index
            // 0.
            m_appliedFilters = new Dictionary<string, Filter>();
            //set up main grid
            ProjectGrid = dgvProjectTable;
            DialogHelpCode = FogHelpCodes.OpenProjectDialog;
        }

        /// <summary>
        /// The order matters. InitializeFilters registers the user combo before
        /// ReloadAllProjectsList calls ReloadFilters to fill it. ApplyFilters runs only after both
        /// project lists are loaded, and sorting comes after filtering so it acts on the rows
        /// actually shown.
        /// </summary>
        public EvdaniaOpenProjectDialog(IFogRepository repository, string caption, bool serverMode)
            : this()
        {
            m_repository = repository;
            m_serverMode = serverMode;
            if (m_serverMode)
            {
                m_taskID = DOWNLOAD_TASK_ID;
                DialogHelpCode = FogHelpCodes.DownloadProjectDialog;
            }

            Text = caption;
            PrepareColumnsForMetadataFields();
            InitializeFilters();
            ReloadAllProjectsList();
            ApplyFilters();
            ApplyDefaultSorting();
            UpdateStatus();

            // m_selectionPerformed comes from the base class; when nothing was selected there, the
            // first row is picked so Enter and OK act on a visible project.
            if (!m_selectionPerformed)
            {
                if (dgvProjectTable.Rows.Count > 0)
                {
                    dgvProjectTable.Rows[0].Selected = true;
                    // Setting CurrentCell as well as Selected moves the grid's current row, so
                    // keyboard navigation starts from the first row.
                    dgvProjectTable.CurrentCell = dgvProjectTable.Rows[0].Cells[0];
                    // Called again because the earlier UpdateStatus ran before this row was
                    // selected.
                    UpdateStatus();
                }
                else
                {
                    // An empty grid leaves nothing to open or delete, so both buttons start
                    // disabled.
                    btnDeleteProject.Enabled = false;
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Every filter this dialog creates is an OpenFilter, which is what lets OnFilterReloaded
        /// cast directly and SelectedFilterChanged find LastSelectedValue on the combo's Tag.
        /// </summary>
        protected override Filter CreateSpecificFilter()
        {
            return new OpenFilter();
        }

        /// <summary>
        /// Selects the first row whose "Model Path" cell text equals mxdPath exactly, using
        /// case-sensitive string equality. It does nothing for a null or empty path, when no "Model
        /// Path" column was recorded, or when no row matches. A row whose cell value is null throws
        /// on ToString and is skipped by the inner catch.
        /// </summary>
        private void SelectProjectByMxdPath(string mxdPath)
        {
            try
            {
                if (!String.IsNullOrEmpty(mxdPath))
                {
                    foreach (DataGridViewRow row in dgvProjectTable.Rows)
                    {
                        try
                        {
                            // The index stays -1 unless OnColumnAdded met a column tagged "Model
                            // Path".
                            if (m_mxdFilePathColumnIndex < 0 ||
                                m_mxdFilePathColumnIndex >= row.Cells.Count)
                                continue; // nothing to do

                            if (row.Cells[m_mxdFilePathColumnIndex].Value.ToString() == mxdPath)
                            {
                                // The first match wins; the loop stops here so later rows with the
                                // same path are ignored.
                                SelectedProjectIndex = row.Index;
                                UpdateStatus();
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            // just continue 
                        }
                    }
                }
            }
            catch (Exception)
            {
                // just continue
            }
        }

        private void InitializeFilters()
        {
            // Only one filter combo exists, keyed on the "Last User" metadata field.
            InitializeFilterCombobox(cmbUserFilter, "Last User"); // user filter
        }

        /// <summary>
        /// Filters current projects list.
        /// </summary>
        /// <param name="filter">The filter to use for GetCurrentProjects.</param>
        /// <returns>List of projects displayed in general dialog datagrid</returns>
        protected override IEnumerable<IFogProject> GetCurrentProjects(Filter filter)
        {
            // no filtering actually
            if (m_appliedFilters.Count == 1 && m_appliedFilters.ContainsKey(filter.MetadataFieldName))
                return m_allProjects; // only one active filter, so no projects will be filtered out, so can return whole list

            // Reached with no filters, several filters, or only a different filter applied.
            // m_displayedProjects already holds the outcome of the last ApplyFilters run, and
            // equals the full list right after ReloadAllProjectsList.
            return m_displayedProjects; // filtering in apply filters routine
        }

        /// <summary>
        /// Picks the combo value after a reload in this order: the remembered LastSelectedValue if
        /// the combo still offers it, then the filter's FirstValue, then index 0. For example, if
        /// the remembered user no longer appears in any project, the combo falls back to FirstValue
        /// or the first entry.
        /// </summary>
        protected override void OnFilterReloaded(Filter filter, ComboBox combo)
        {
            OpenFilter openFilter = (OpenFilter)filter;
            if (openFilter.LastSelectedValue != null && HasFilterValue(combo, openFilter.LastSelectedValue))
            {
                SetSelectedFilterComboboxValue(combo, openFilter.LastSelectedValue);
                return;
            }
            if (HasFilterValue(combo, filter.FirstValue))
            {
                SetSelectedFilterComboboxValue(combo, filter.FirstValue);
            }
            else
            {
                // Index 0 is the entry that SelectedFilterChanged treats as "no filter".
                combo.SelectedIndex = 0;
            }
            // Only the fallback branches reach this line, so a remembered value that is still
            // offered is never overwritten by a reload.
            openFilter.LastSelectedValue = GetSelectedFilterComboboxValue(combo);
        }

        private void ReloadFilters()
        {
            ReloadFilters(null); // simple reload
        }

        /// <summary>
        /// Rebuilds both lists from repository indexes 0 to ProjectsCount-1, which leaves the
        /// displayed list unfiltered. Every caller runs ApplyFilters afterwards to narrow it again.
        /// </summary>
        private void ReloadAllProjectsList()
        {
            m_allProjects.Clear();
            m_displayedProjects.Clear();

            for (int i = 0; i < m_repository.ProjectsCount; i++)
            {
                IFogProject project = m_repository.GetProject(i);
                m_displayedProjects.Add(project);
                m_allProjects.Add(project);
            }

            // The combos are refilled because the set of projects, and so the available values,
            // may have changed.
            ReloadFilters();
        }

        private void ApplyFilters()
        {
            ApplyFilters((ComboBox)null);
        }

        /// <summary>
        /// activeComboBox is the combo that triggered the change, or null when all filters are
        /// applied at once. The reset button is handed on to the base overload.
        /// </summary>
        private void ApplyFilters(ComboBox activeComboBox)
        {
            ApplyFilters(activeComboBox, btnResetFilters);
        }


        /// <summary>
        /// Updates form depending on the selected item
        /// </summary>
        protected override void UpdateStatus()
        {
            // Any exception while reading the selection or repository disables both buttons
            // instead of propagating.
            try
            {
                UpdateGridStatus(lblProjectCount);

                IFogProject selectedProject = GetSelectedProject();
                if (selectedProject != null)
                {
                    if (!m_serverMode)
                    {
                        // Any one of the three conditions is enough, so a selected row in a
                        // non-empty list enables both buttons even when it is the current project.
                        // Removing the current project is blocked separately in
                        // btnDeleteProject_Click.
                        btnOK.Enabled = btnDeleteProject.Enabled = m_displayedProjects.Count > 0 ||
                            m_repository.CurrentProject == null ||
                            m_repository.CurrentProject.MxdFilePath != selectedProject.MxdFilePath;
                    }
                    else
                    {
                        // Server mode skips the comparison with the repository's current project.
                        btnOK.Enabled = btnDeleteProject.Enabled = m_displayedProjects.Count > 0;
                    }
                }
                else
                {
                    btnOK.Enabled = btnDeleteProject.Enabled = false;
                }
            }
            catch (Exception)
            {
                btnOK.Enabled = false;
                btnDeleteProject.Enabled = false;
            }
        }

        /// <summary>
        /// Records the column that SelectProjectByMxdPath searches; the tag must match "Model Path"
        /// exactly.
        /// </summary>
        protected override void OnColumnAdded(int index)
        {
            if ((string)dgvProjectTable.Columns[index].Tag == "Model Path")
            {
                m_mxdFilePathColumnIndex = index; // in Acivie Geodatabase mxd path is the same for all projects. but it has its own value in technical metadata
            }
        }

        /// <summary>
        /// Runs the base column setup first, then hides every column whose Tag is not in
        /// requiredTags. The tag comparison is exact and case-sensitive.
        /// </summary>
        protected override void PrepareColumnsForMetadataFields()
        {
            base.PrepareColumnsForMetadataFields();

            IFogMetadataTableStructure metadataFields = m_repository.ConfigurationManager.MetadataTableStructure;

            List<string> requiredTags = new List<string> {
                "Model (Folder) Name",
                "Last User",
                "Last Modified",
                "Description",
                "Model Path",
                "Map Spatial Reference",
                "Build", 
                "Database version"
            };
            for (int i = 0; i < ProjectGrid.Columns.Count; i++)
            {
                if (!requiredTags.Contains((string)ProjectGrid.Columns[i].Tag))
                {
                    ProjectGrid.Columns[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Status is refreshed first so the Enabled check reflects the row selected right now,
        /// including when this runs through the Delete key. The repository removal comes before any
        /// local change, so if it throws, the lists and grid stay as they were.
        /// </summary>
        private void btnDeleteProject_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateStatus();
                if (!btnDeleteProject.Enabled) return;

                IFogProject project = GetSelectedProject();
                int rowIndex = SelectedProjectIndex;

                // not allowed to remove the current project
                if (IsCurrentProjectToBeRemoved(project))
                {
                    CommonUtils.ShowWarningMessage(this, Resources.YOU_CANT_REMOVE_CURRENT_PROJECT);
                    return;
                }

                // The helper is disposed when the block ends, including when removal throws.
                using (WaitCursorHelper wch = new WaitCursorHelper().Start(false))
                {
                    m_repository.RemoveProjectFromProjectList(project);
                    m_allProjects.Remove(project);
                    m_displayedProjects.Remove(project);
                    dgvProjectTable.Rows.RemoveAt(rowIndex);
                    // Reselecting the same index lands on the row that moved up. For example,
                    // deleting row 2 of 5 selects the project that was row 3.
                    SelectedProjectIndex = rowIndex;
                    UpdateStatus();
                    dgvProjectTable.Select();
                    dgvProjectTable.Focus();
                }
            }
            catch (FogProjectManagementWarningException fpaex)
            {
                CommonUtils.ShowWarningMessage(this, fpaex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }


        private bool IsCurrentProjectToBeRemoved(IFogProject project)
        {
            return m_repository.CurrentProject != null && m_repository.
                CurrentProject.MxdFilePath == project.MxdFilePath;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// SelectedProject is assigned before Close so OpenProjectDialog_FormClosing can check its
        /// version during closing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            SelectedProject = GetSelectedProject();
            SaveFilters();
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// The file dialog starts at the path last stored under "OpenProject". A file already in
        /// the repository only triggers a warning. Otherwise the project is loaded, and the last
        /// path is saved only if loading succeeds.
        /// </summary>
        private void btnOpenProject_Click(object sender, EventArgs e)
        {
            string path = ((IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.RecentPaths.LastUsedPath("OpenProject");
            FogFileOpener fileOpener = new FogFileOpener
            {
                DefaultExtension = "mxd",
                FileTypeName = Resources.MAP_FILES
            };
            if (!String.IsNullOrEmpty(path))
            {
                fileOpener.FilePath = path;
            }
            if (fileOpener.OpenFile(this))
            {                
                if (!m_repository.Contains(fileOpener.FilePath))
                {
                    try
                    {
                        m_repository.LoadProject(fileOpener.FilePath);
                        ((IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.RecentPaths.SetLastPath("OpenProject", fileOpener.FilePath);
                        ((IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.SaveSettings();
                    }
                    catch (UnknownProjectTypeException ex)
                    {
                        CommonUtils.ShowErrorMessage(this, Resources.CANT_LOAD_PROJECT + " " + ex.Message);
                    }
                    catch (FogProjectLoadingException ex)
                    {
                        CommonUtils.ShowErrorMessage(this, ex.Message);
                    }
                    catch (Exception ex)
                    {
                        CommonUtils.ShowUnknownErrorMessage(this, ex);
                    }
                    // Runs whether loading succeeded or failed, so the grid always reflects the
                    // repository afterwards.
                    ReloadAllProjectsList();
                    ApplyFilters();

                    // The grid's existing sort column and direction are reapplied so the reloaded
                    // rows keep the user's ordering; with no sorted column the default sort is
                    // used.
                    DataGridViewColumn sortedColumn = ProjectGrid.SortedColumn;
                    SortOrder sortOrder = ProjectGrid.SortOrder;
                    if (sortedColumn != null)
                    {
                        ProjectGrid.Sort(
                            sortedColumn,
                            sortOrder == SortOrder.Descending ?
                            ListSortDirection.Descending : ListSortDirection.Ascending);
                    }
                    else
                    {
                        ApplyDefaultSorting();
                    }

                    // If loading failed, no row carries this path and the selection stays where
                    // the reload left it.
                    SelectProjectByMxdPath(fileOpener.FilePath);
                }
                else
                {
                    CommonUtils.ShowWarningMessage(this, Resources.ERROR_OPEN_PROJECT_EXISTS);
                }
            }
        }

        private void dgvProjectTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click may change the selected row, so the button state is recomputed.
            UpdateStatus();
        }

        private void dgvProjectTable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click on a data cell opens the project; header clicks report -1
            // as the row or column index.
            if (e.Button == MouseButtons.Left && e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                UpdateStatus();
                if (btnOK.Enabled) btnOK.PerformClick();
            }
        }

        private void dgvProjectTable_KeyDown(object sender, KeyEventArgs e)
        {
            // Status is refreshed first so the Enter check below sees the current selection.
            UpdateStatus();
            if (e.KeyCode == Keys.Delete)
            {
                // The delete handler re-checks its own Enabled state before removing anything.
                btnDeleteProject.PerformClick();
            }
            else if (e.KeyCode == Keys.Enter && btnOK.Enabled)
            {
                btnOK.PerformClick();
            }
        }

        private void dgvProjectTable_KeyPress(object sender, KeyPressEventArgs e)
        {
            // m_currentRowIndex and m_currentColumnIndex belong to the base class; -1 means no row
            // is remembered.
            if (e.KeyChar == '\r' /*Enter*/ && m_currentRowIndex != -1)
            {
                dgvProjectTable.Rows[m_currentRowIndex].Selected = true;
                // update current cell after cleared on typing search term
                if (m_currentColumnIndex == -1) m_currentColumnIndex = 0;
                dgvProjectTable.CurrentCell = dgvProjectTable.Rows[m_currentRowIndex].Cells[m_currentColumnIndex];
            }
        }

        private void dgvProjectTable_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Index 0 removes the filter from m_appliedFilters; any higher index adds it once and
        /// highlights the combo. The ContainsKey guard keeps Dictionary.Add from throwing on a
        /// repeated key. While m_isBeingUpdated is set, only the dictionary and styling change and
        /// no filtering runs.
        /// </summary>
        private void SelectedFilterChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                OpenFilter f = cmb.Tag as OpenFilter;
                if (f != null)
                {
                    if (cmb.SelectedIndex < 1)
                    {
                        m_appliedFilters.Remove(f.MetadataFieldName);
                    }
                    else 
                    {
                        if (!m_appliedFilters.ContainsKey(f.MetadataFieldName))
                        {
                            m_appliedFilters.Add(f.MetadataFieldName, f);
                        }
                        cmb.ForeColor = System.Drawing.Color.Red;
                        cmb.BackColor = System.Drawing.Color.LightGreen;
                        cmb.Font = new System.Drawing.Font(cmb.Font, System.Drawing.FontStyle.Bold);
                    }
                    if (!m_isBeingUpdated)
                    {
                        // Filters are reapplied only when the value differs from the remembered
                        // one. Reselecting the same value just refreshes status and returns focus
                        // to the grid.
                        if (f.LastSelectedValue != GetSelectedFilterComboboxValue(cmb))
                        {
                            f.LastSelectedValue = GetSelectedFilterComboboxValue(cmb);
                            ApplyFilters(cmb);
                        }
                        else 
                        {
                            UpdateStatus();
                            dgvProjectTable.Select();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-highlights the combo after its list closes when its value differs from the filter's
        /// FirstValue; Object.Equals compares by value. For a combo with no filter in its Tag, any
        /// index above 0 counts as different.
        /// </summary>
        private void FilterDropDownClosed(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            Filter f = cmb.Tag as Filter;
            if ((f == null && cmb.SelectedIndex > 0) ||
                (f != null && !Object.Equals(GetSelectedFilterComboboxValue(cmb), f.FirstValue)))
            {
                cmb.ForeColor = System.Drawing.Color.Red;
                cmb.BackColor = System.Drawing.Color.LightGreen;
                cmb.Font = new System.Drawing.Font(cmb.Font, System.Drawing.FontStyle.Bold);
            }
        }

        /// <summary>
        /// Opening the list of an active combo restores normal colours and a regular font;
        /// FilterDropDownClosed or SelectedFilterChanged puts the highlight back.
        /// </summary>
        private void FilterDropDown(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                if (cmb.SelectedIndex >= 1)
                {
                    cmb.ForeColor = System.Drawing.SystemColors.WindowText;
                    cmb.BackColor = System.Drawing.SystemColors.Window;
                    cmb.Font = new System.Drawing.Font(cmb.Font, System.Drawing.FontStyle.Regular);
                }
            }
        }

        private void OpenProjectDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In open mode any project may be chosen, so the version check applies only to the
            // download dialog.
            if (!m_serverMode) return;

            // Form.Close reports UserClosing, so this also covers the Close call in btnOK_Click.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult == DialogResult.OK)
            {
                if (SelectedProject != null)
                {
                    string version = SelectedProject.Metadata.Version;
                    // An empty version is accepted. Otherwise the version must equal MASTER_TEXT,
                    // ignoring case under the current culture.
                    if (!String.IsNullOrEmpty(version) &&
                        !String.Equals(MASTER_TEXT, version, StringComparison.CurrentCultureIgnoreCase))
                    {
                        CommonUtils.ShowInfoMessage(this, Resources.ALLOWED_TO_DOWNLOAD_MASTER_ONLY);
                        // Clearing DialogResult and cancelling keeps the dialog open, and the
                        // caller does not receive OK.
                        DialogResult = DialogResult.None;
                        e.Cancel = true;
                    }
                }
            }            
        }

        /// <summary>
        /// Reloads the unfiltered lists, then resets each combo to index 0 with m_isBeingUpdated
        /// set. Each change still removes its filter from m_appliedFilters but skips the per-combo
        /// ApplyFilters. LastSelectedValue is reset to FirstValue, and a single ApplyFilters runs
        /// at the end.
        /// </summary>
        private void btnResetFilters_Click(object sender, EventArgs e)
        {
            ReloadAllProjectsList();
            m_isBeingUpdated = true;
            foreach (ComboBox cmb in m_filterControls)
            {
                cmb.SelectedIndex = 0;
                cmb.ForeColor = System.Drawing.SystemColors.WindowText;
                cmb.BackColor = System.Drawing.SystemColors.Window;
                cmb.Font = new System.Drawing.Font(cmb.Font, System.Drawing.FontStyle.Regular);
                OpenFilter f = cmb.Tag as OpenFilter;
                if (f != null)
                {
                    f.LastSelectedValue = f.FirstValue;
                }
            }
            m_isBeingUpdated = false;

            ApplyFilters();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The lists and filter controls are cleared only on the disposing path with a
            // component container; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                if (m_filterControls != null)
                {
                    m_filterControls.Clear();
                }
                m_displayedProjects.Clear();
                m_allProjects.Clear();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaOpenProjectDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnResetFilters = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grbFilters = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbUserFilter = new System.Windows.Forms.ComboBox();
            this.lblUserFilter = new System.Windows.Forms.Label();
            this.lblProjectsTableCaption = new System.Windows.Forms.Label();
            this.btnOpenProject = new System.Windows.Forms.Button();
            this.dgvProjectTable = new System.Windows.Forms.DataGridView();
            this.btnDeleteProject = new System.Windows.Forms.Button();
            this.lblTotalProjects = new System.Windows.Forms.Label();
            this.lblProjectCount = new System.Windows.Forms.Label();
            this.grbFilters.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectTable)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // btnResetFilters
            // 
            resources.ApplyResources(this.btnResetFilters, "btnResetFilters");
            this.btnResetFilters.Name = "btnResetFilters";
            this.btnResetFilters.UseVisualStyleBackColor = true;
            this.btnResetFilters.Click += new System.EventHandler(this.btnResetFilters_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grbFilters
            // 
            resources.ApplyResources(this.grbFilters, "grbFilters");
            this.grbFilters.Controls.Add(this.tableLayoutPanel1);
            this.grbFilters.Name = "grbFilters";
            this.grbFilters.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cmbUserFilter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblUserFilter, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cmbUserFilter
            // 
            resources.ApplyResources(this.cmbUserFilter, "cmbUserFilter");
            this.cmbUserFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserFilter.FormattingEnabled = true;
            this.cmbUserFilter.Name = "cmbUserFilter";
            this.cmbUserFilter.DropDown += new System.EventHandler(this.FilterDropDown);
            this.cmbUserFilter.SelectedIndexChanged += new System.EventHandler(this.SelectedFilterChanged);
            this.cmbUserFilter.DropDownClosed += new System.EventHandler(this.FilterDropDownClosed);
            // 
            // lblUserFilter
            // 
            resources.ApplyResources(this.lblUserFilter, "lblUserFilter");
            this.lblUserFilter.Name = "lblUserFilter";
            // 
            // lblProjectsTableCaption
            // 
            resources.ApplyResources(this.lblProjectsTableCaption, "lblProjectsTableCaption");
            this.lblProjectsTableCaption.Name = "lblProjectsTableCaption";
            // 
            // btnOpenProject
            // 
            resources.ApplyResources(this.btnOpenProject, "btnOpenProject");
            this.btnOpenProject.Name = "btnOpenProject";
            this.btnOpenProject.UseCompatibleTextRendering = true;
            this.btnOpenProject.UseVisualStyleBackColor = true;
            this.btnOpenProject.Click += new System.EventHandler(this.btnOpenProject_Click);
            // 
            // dgvProjectTable
            // 
            this.dgvProjectTable.AllowUserToAddRows = false;
            this.dgvProjectTable.AllowUserToDeleteRows = false;
            this.dgvProjectTable.AllowUserToResizeColumns = false;
            this.dgvProjectTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SeaShell;
            this.dgvProjectTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvProjectTable, "dgvProjectTable");
            this.dgvProjectTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProjectTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvProjectTable.MultiSelect = false;
            this.dgvProjectTable.Name = "dgvProjectTable";
            this.dgvProjectTable.ReadOnly = true;
            this.dgvProjectTable.RowHeadersVisible = false;
            this.dgvProjectTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProjectTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProjectTable_CellMouseClick);
            this.dgvProjectTable.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProjectTable_CellMouseDoubleClick);
            this.dgvProjectTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProjectTable_KeyDown);
            this.dgvProjectTable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvProjectTable_KeyPress);
            this.dgvProjectTable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvProjectTable_KeyUp);
            // 
            // btnDeleteProject
            // 
            resources.ApplyResources(this.btnDeleteProject, "btnDeleteProject");
            this.btnDeleteProject.Name = "btnDeleteProject";
            this.btnDeleteProject.UseVisualStyleBackColor = true;
            this.btnDeleteProject.Click += new System.EventHandler(this.btnDeleteProject_Click);
            // 
            // lblTotalProjects
            // 
            resources.ApplyResources(this.lblTotalProjects, "lblTotalProjects");
            this.lblTotalProjects.Name = "lblTotalProjects";
            // 
            // lblProjectCount
            // 
            resources.ApplyResources(this.lblProjectCount, "lblProjectCount");
            this.lblProjectCount.Name = "lblProjectCount";
            // 
            // EvdaniaOpenProjectDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnResetFilters);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grbFilters);
            this.Controls.Add(this.lblProjectsTableCaption);
            this.Controls.Add(this.btnOpenProject);
            this.Controls.Add(this.dgvProjectTable);
            this.Controls.Add(this.btnDeleteProject);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTotalProjects);
            this.Controls.Add(this.lblProjectCount);
            this.Name = "EvdaniaOpenProjectDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OpenProjectDialog_FormClosing);
            this.grbFilters.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProjectTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Windows Form Designer generated fields

        private IContainer components;
        /// <summary>
        /// The constructor assigns this grid to ProjectGrid, so base-class code and this class work
        /// on the same DataGridView.
        /// </summary>
        private DataGridView dgvProjectTable;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grbFilters;
        private Label lblProjectsTableCaption;
        private Button btnOpenProject;
        private ComboBox cmbUserFilter;
        private Button btnDeleteProject;
        private Label lblTotalProjects;
        private Label lblProjectCount;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnHelp;
        private Label lblUserFilter;
        private Button btnResetFilters;

        #endregion
    }
}
