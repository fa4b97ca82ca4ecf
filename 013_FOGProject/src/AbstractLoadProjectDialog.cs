/*
 * Base Windows Forms dialog that lists projects from an IFogRepository in a grid with one column
 * per metadata field and narrows the list with filter comboboxes. Subclasses supply filter objects
 * through CreateSpecificFilter and candidate projects through GetCurrentProjects, and can hook
 * OnColumnAdded, OnFilterReloaded and UpdateStatus. ApplyFilters copies m_allProjects into
 * m_displayedProjects, removes projects that don't match, rebuilds the grid rows and then
 * repopulates the other comboboxes through ReloadFilters. Filter selections are read from and
 * saved to the current user's settings, keyed by m_taskID. m_repository and m_taskID must be
 * assigned before columns or filters are prepared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project
{
    public class AbstractLoadProjectDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Pairs a metadata field name with the selection restored from user settings; subclasses
        /// create instances in CreateSpecificFilter, and each filter combobox keeps one in its Tag.
        /// </summary>
        protected class Filter
        {
            public string MetadataFieldName;
            /// <summary>
            /// Filled from user settings and defaulting to ALL_ITEMS_TEXT when nothing is stored;
            /// this class writes it but never reads it.
            /// </summary>
            public string FirstValue;

            public Filter()
            {
            }
        }

        protected const string MASTER_TEXT = "Master";

        protected FOG.Interfaces.IFogRepository m_repository;

        protected string m_taskID;

        /// <summary>
        /// Rebuilt from m_allProjects on every ApplyFilters call; its count is what
        /// UpdateGridStatus shows.
        /// </summary>
        protected List<IFogProject> m_displayedProjects = new List<IFogProject>();
        protected List<IFogProject> m_allProjects = new List<IFogProject>();

        protected IList<ComboBox> m_filterControls;

        /// <summary>
        /// Last grid cell position recorded by UpdateGridStatus; -1 means none has been recorded
        /// yet.
        /// </summary>
        protected int m_currentRowIndex = -1;
        protected int m_currentColumnIndex = -1;
        /// <summary>
        /// Set to the column whose internal name is "Last Modified"; stays null when no such field
        /// exists, which makes ApplyDefaultSorting do nothing.
        /// </summary>
        private DataGridViewColumn m_defaultSortingColumn;

        /// <summary>
        /// True only during the OnFilterReloaded call in ReloadFilters, so code reacting to
        /// selection changes can tell they come from repopulating a combobox.
        /// </summary>
        protected bool m_isBeingUpdated = false;
        /// <summary>
        /// Set by AddProjectRow when the repository's current project is added; nothing in this
        /// class clears it.
        /// </summary>
        protected bool m_selectionPerformed = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used both as the first item of every filter combobox and as the "no filter" value that
        /// ApplyFilters and ReloadFilters compare against.
        /// </summary>
        protected static string ALL_ITEMS_TEXT
        {
            get
            {
                return FOG.Common.Properties.Resources.ALL_FILES_FILTER_NAME;
            }
        }

        protected static string PROJECT_TABLE_REPOSITORY_TEXT
        {
            get
            {
                return FOG.Common.Properties.Resources.PROJECT_TABLE_REPOSITORY_TEXT;
            }
        }

        protected DataGridView ProjectGrid
        {
            get;
            set;
        }

        public IFogProject SelectedProject
        {
            get;
            protected set;
        }

        public AbstractLoadProjectDialog()
        {
            m_filterControls = new List<ComboBox>();
            InitializeComponent();
        }

        /// <summary>
        /// Builds one column per metadata field, with Name set to the alias and Tag to the internal
        /// name, inside BeginInit/EndInit. Any exception is swallowed, which leaves the columns
        /// configured so far in place; EndInit still runs in the finally block.
        /// </summary>
        protected virtual void PrepareColumnsForMetadataFields()
        {
            DataGridView grid = ProjectGrid;
            ((ISupportInitialize)grid).BeginInit();

            try
            {
                IFogMetadataTableStructure metadataStructure = m_repository.ConfigurationManager.MetadataTableStructure;
                grid.ColumnCount = metadataStructure.FieldsCount;
                grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                m_defaultSortingColumn = null;


                for (int i = 0; i < metadataStructure.FieldsCount; i++)
                {
                    IMetadataFieldDescription currentFieldDescription = metadataStructure.GetFieldDescription(i);
                    grid.Columns[i].Name = currentFieldDescription.AliasName;
                    grid.Columns[i].Tag = currentFieldDescription.InternalName;
                    if (currentFieldDescription.InternalName == "Last Modified")
                    {
                        m_defaultSortingColumn = grid.Columns[i];
                    }
                    grid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    grid.Columns[i].Resizable = DataGridViewTriState.False;
                    grid.Columns[i].ReadOnly = true;

                    // Called after the column's defaults are set, so an override can change them.
                    OnColumnAdded(i);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ((ISupportInitialize)grid).EndInit();
            }
        }

        protected void ApplyDefaultSorting()
        {
            if (m_defaultSortingColumn != null)
            {
                // Descending order puts the largest values of that column at the top.
                ProjectGrid.Sort(m_defaultSortingColumn, ListSortDirection.Descending);
            }
        }

        protected virtual void OnColumnAdded(int index)
        {
        }

        /// <summary>
        /// A CreateSpecificFilter override must return a non-null Filter, or the next line throws.
        /// Comboboxes join m_filterControls in call order, and ApplyFilters and ReloadFilters walk
        /// them in that order.
        /// </summary>
        protected void InitializeFilterCombobox(ComboBox combo, string metadataFieldName)
        {
            Filter filterData = CreateSpecificFilter();
            filterData.MetadataFieldName = metadataFieldName;
            filterData.FirstValue = ((FOG.Interfaces.IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.GetValue(m_taskID, metadataFieldName, ALL_ITEMS_TEXT);
            combo.Tag = filterData;
            m_filterControls.Add(combo);
        }

        protected virtual Filter CreateSpecificFilter()
        {
            return null;
        }

        /// <summary>
        /// Unwraps a domain entry to its Value, so comparisons against project metadata and
        /// ALL_ITEMS_TEXT use the underlying value, not the display item.
        /// </summary>
        protected object GetSelectedFilterComboboxValue(ComboBox comboBox)
        {
            if (comboBox.SelectedItem is IMetadataDomainEntry)
            {
                return ((IMetadataDomainEntry)comboBox.SelectedItem).Value;
            }

            return comboBox.SelectedItem;
        }

        /// <summary>
        /// Selects the first item that equals value either itself or through its domain-entry
        /// Value. If no item matches, value is assigned directly.
        /// </summary>
        protected void SetSelectedFilterComboboxValue(ComboBox comboBox, object value)
        {
            foreach (object item in comboBox.Items)
            {
                if ((item is IMetadataDomainEntry &&
                    ((IMetadataDomainEntry)item).Value.Equals(value)) ||
                    item.Equals(value))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
            comboBox.SelectedItem = value;
        }

        /// <summary>
        /// Uses the same matching rule as SetSelectedFilterComboboxValue but only reports whether a
        /// match exists.
        /// </summary>
        protected bool HasFilterValue(ComboBox comboBox, object value)
        {
            foreach (object item in comboBox.Items)
            {
                if ((item is IMetadataDomainEntry &&
                    ((IMetadataDomainEntry)item).Value.Equals(value)) ||
                    item.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual IEnumerable<IFogProject> GetCurrentProjects(Filter filter)
        {
            return null;
        }

        /// <summary>
        /// Rebuilds the item list of every filter except the active one. The active one is also
        /// rebuilt when its selection is ALL_ITEMS_TEXT, so a box the user actually narrowed keeps
        /// its items and its choice. Each rebuilt list starts with ALL_ITEMS_TEXT, followed by one
        /// entry per distinct value from GetCurrentProjects.
        /// </summary>
        protected void ReloadFilters(ComboBox activeComboBox)
        {
            foreach (ComboBox currentFilter in m_filterControls)
            {
                if (currentFilter != activeComboBox ||
                    System.Object.Equals(GetSelectedFilterComboboxValue(currentFilter), ALL_ITEMS_TEXT))
                {
                    currentFilter.BeginUpdate();
                    try
                    {
                        currentFilter.Items.Clear();
                        currentFilter.Items.Add(ALL_ITEMS_TEXT);
                        Filter filterData = currentFilter.Tag as Filter;
                        // continue inside try still runs the finally block, so EndUpdate matches
                        // BeginUpdate and the box is left with only ALL_ITEMS_TEXT.
                        if (filterData == null)
                            continue;
                        // The width starts at the current DropDownWidth and can only grow.
                        // Example: at 120 px, entries measuring 90 and 150 px leave it at 150.
                        int comboWidth = currentFilter.DropDownWidth;
                        // Precondition: GetCurrentProjects must be overridden to return a non-null
                        // sequence for this filter.
                        foreach (IFogProject currentProject in GetCurrentProjects(filterData))
                        {
                            comboWidth = Math.Max(comboWidth, AddMetadataValueToFilterAndCalculateWidth(currentProject, currentFilter));
                        }

                        currentFilter.DropDownWidth = comboWidth;
                        m_isBeingUpdated = true;
                        OnFilterReloaded(filterData, currentFilter);
                        m_isBeingUpdated = false;
                    }
                    finally
                    {
                        currentFilter.EndUpdate();
                    }
                }
            }
        }

        protected virtual void OnFilterReloaded(Filter filter, ComboBox combo)
        {
        }

        /// <summary>
        /// Returns 0 and adds nothing for an empty string value. When the field's domain has an
        /// entry for the string, that entry is added instead of the raw value, matching what
        /// GetSelectedFilterComboboxValue unwraps. The width is the text width, plus the scroll bar
        /// width once the item count exceeds MaxDropDownItems. Example: 100 px of text with 9 items
        /// and a limit of 8 gives 100 plus the scroll bar width. Any exception returns 0.
        /// </summary>
        private int AddMetadataValueToFilterAndCalculateWidth(IFogProject project, ComboBox combo)
        {
            int width = 0;
            Filter filterData = combo.Tag as Filter;
            IMetadataDomainDescription domain = project.Metadata.GetDomain(filterData.MetadataFieldName);
            object objValue = project.Metadata.GetValue(filterData.MetadataFieldName);
            string stringValue = project.Metadata.GetStringValueOrEmpty(filterData.MetadataFieldName);
            if (string.IsNullOrEmpty(stringValue))
                return width;
            try
            {
                if (domain != null && domain[stringValue] != null)
                {
                    objValue = domain[stringValue];
                }
                // Contains compares with Equals, so a value shared by several projects appears
                // only once.
                if (!combo.Items.Contains(objValue))
                {
                    combo.Items.Add(objValue);
                }
                width = TextRenderer.MeasureText(objValue.ToString(), combo.Font).Width +
                    (combo.Items.Count > combo.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0);
            }
            catch (Exception)
            {
            }

            return width;
        }

        /// <summary>
        /// Reads the project that AddProjectRow stored in the row Tag; returns null when no row is
        /// selected.
        /// </summary>
        protected IFogProject GetSelectedProject()
        {
            if (ProjectGrid.SelectedRows.Count > 0)
            {
                return ProjectGrid.SelectedRows[0].Tag as IFogProject;

            }
            return null;
        }
        /// <summary>
        /// Records the current cell before updating the counter; SelectedProjectIndex returns this
        /// row, not the live selection.
        /// </summary>
        protected void UpdateGridStatus(Label counterLabel)
        {
            if (ProjectGrid.CurrentCell != null)
            {
                m_currentRowIndex = ProjectGrid.CurrentCell.RowIndex;
                m_currentColumnIndex = ProjectGrid.CurrentCell.ColumnIndex;
            }

            counterLabel.Text = string.Format(FOG.Common.Properties.Resources.PROJECTS_COUNT_TEMPLATE, m_displayedProjects.Count);
        }


        /// <summary>
        /// Skips projects without metadata or visible values, and places the visible values in
        /// column order. The repository's current project is drawn bold on light green, then
        /// selected and made the current cell. Any exception drops the row silently.
        /// </summary>
        private void AddProjectRow(IFogProject project)
        {
            try
            {
                if (project == null || project.Metadata == null)
                    return;
                object[] values = project.Metadata.GetAllVisibleValues();
                if (values == null)
                    return;
                int rowIndex = ProjectGrid.Rows.Add(values);
                ProjectGrid.Rows[rowIndex].Tag = project;
                if (project.Equals(m_repository.CurrentProject))
                {
                    DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
                    rowStyle.BackColor = Color.LightGreen;
                    rowStyle.SelectionForeColor = Color.White;
                    rowStyle.SelectionBackColor = Color.LightGreen;
                    rowStyle.Font = new Font(ProjectGrid.DefaultCellStyle.Font, FontStyle.Bold);
                    ProjectGrid.Rows[rowIndex].Selected = true;
                    ProjectGrid.CurrentCell = ProjectGrid.Rows[rowIndex].Cells[0];
                    ProjectGrid.Rows[rowIndex].DefaultCellStyle = rowStyle;

                    m_selectionPerformed = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Filters combine: each combobox not at ALL_ITEMS_TEXT removes projects whose field value
        /// is null or differs from its selection. needResetFilters becomes true only when some
        /// project is actually removed, so the reset button stays disabled when active filters
        /// exclude nothing.
        /// </summary>
        protected void ApplyFilters(ComboBox activeComboBox, Button resetFiltersButton)
        {
            bool needResetFilters = false;
            m_displayedProjects.Clear();
            m_displayedProjects.AddRange(m_allProjects);

            foreach (ComboBox currentFilter in m_filterControls)
            {
                Filter filterData = currentFilter.Tag as Filter;
                if (filterData == null)
                    continue;
                // Precondition: each filter combobox has a selection, because the Equals call
                // below needs a non-null value.
                object selectedItem = GetSelectedFilterComboboxValue(currentFilter);

                if (!selectedItem.Equals(ALL_ITEMS_TEXT))
                {
                    for (int i = 0; i < m_displayedProjects.Count; i++)
                    {
                        object value = m_displayedProjects[i].Metadata.GetValue(filterData.MetadataFieldName);
                        if (value == null || !value.Equals(selectedItem))
                        {
                            // The i-- compensates for the shift after removal. Example: removing
                            // index 2 of 5 moves the old index 3 into slot 2, and the loop's
                            // increment returns to 2.
                            m_displayedProjects.RemoveAt(i--);
                            needResetFilters = true;
                        }
                    }
                }
            }

            ((ISupportInitialize)ProjectGrid).BeginInit();
            ProjectGrid.Rows.Clear();

            foreach (IFogProject project in m_displayedProjects)
            {
                AddProjectRow(project);
            }
            ((ISupportInitialize)ProjectGrid).EndInit();

            // Passing null skips ReloadFilters and leaves every filter's item list unchanged.
            if (activeComboBox != null)
            {
                ReloadFilters(activeComboBox);
            }

            resetFiltersButton.Enabled = needResetFilters;
            UpdateStatus();
            ProjectGrid.Select();
        }

        protected virtual void UpdateStatus()
        {

        }

        /// <summary>
        /// The setter does nothing on an empty grid and clamps values above the last row to the
        /// last row. A negative value throws inside the try and is ignored.
        /// </summary>
        protected int SelectedProjectIndex
        {
            get
            {
                return m_currentRowIndex;
            }
            set
            {
                try
                {
                    if (ProjectGrid.Rows.Count > 0)
                    {
                        if (value > ProjectGrid.Rows.Count - 1)
                            value = ProjectGrid.Rows.Count - 1;


                        ProjectGrid.Select();
                        ProjectGrid.Rows[value].Selected = true;
                        ProjectGrid.CurrentCell = ProjectGrid.Rows[value].Cells[0];
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Stores each filter's displayed Text, not its unwrapped value, under m_taskID and the
        /// field name, then persists once. InitializeFilterCombobox reads this text back as
        /// FirstValue. Any failure is swallowed.
        /// </summary>
        protected void SaveFilters()
        {
            try
            {
                foreach (ComboBox currentFilter in m_filterControls)
                {
                    Filter filterData = currentFilter.Tag as Filter;
                    if (filterData == null)
                        continue;
                    ((IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.SetValue(m_taskID, filterData.MetadataFieldName, currentFilter.Text);
                }

                ((IFogUserRepository)m_repository.ConfigurationManager).CurrentUser.SaveSettings();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer components container, if one was created, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies resource-based form properties with layout suspended; ResumeLayout(false) skips
        /// an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AbstractLoadProjectDialog));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Cursor = Cursors.Arrow;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "AbstractLoadProjectDialog";
            this.ResumeLayout(false);
        }
    }
}
