/*
 * A Windows Forms dialog for editing the current project's metadata: last user, last modified,
 * model name, description, raster (DGM) workspace and dataset name, and time zone. The constructor
 * takes the configuration manager and project from the repository, then fills the controls from
 * the project metadata. OK writes every field back with Metadata.SetValue, saves, appends a diary
 * entry, then loads the chosen raster dataset and adds it to the focus map if no layer there has
 * the same file path. Cancel only undoes directory creation through the workspace file system. The
 * time zone combo is rebuilt whenever the "all" radio button changes.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Project.HystemExtran7.Properties;
using System.Collections.Generic;
using System.IO;
using NodaTime;
using System.Text;
using System.Diagnostics;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using System.Runtime.Versioning;


namespace FOG.Project.HystemExtran7.ProjectManagement.Dialogs
{
    /// <summary>
    /// Internal dialog; Editing the project
    /// </summary>
    internal class He7EditProjectDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Built in the constructor over the configuration manager; OK either accepts or undoes
        /// pending directory creation, and Cancel always undoes it.
        /// </summary>
        readonly IFogFileSystem m_fileSytem = null;
        readonly IFogConfigurationManager m_configManager = null;
        readonly IFogProject m_currentProject;
        private readonly FOG.Common.ApplicationContext m_appContext;
        /// <summary>
        /// Map context for the document's focus map, taken once at construction; OK adds the raster
        /// layer to this map, even if the focus map has changed since.
        /// </summary>
        private readonly MapContext m_mapContext;

        /// <summary>
        /// Builds the controls from resources and wires the Click handlers for OK, Cancel, Help,
        /// diary and raster browse, plus CheckedChanged on rbTimeZoneAll. The Europe radio button
        /// starts checked, so the time zone list starts filtered. Cancel has CausesValidation off
        /// and both buttons set a DialogResult, so the form closes after their handlers run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7EditProjectDialog));
            this.newNotesLabel = new System.Windows.Forms.Label();
            this.newNotesMultiEditBox = new System.Windows.Forms.TextBox();
            this.diaryGroupBox = new System.Windows.Forms.GroupBox();
            this.showDiaryTxtFileButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.lastUserLabel = new System.Windows.Forms.Label();
            this.lastUserNameEditBox = new System.Windows.Forms.TextBox();
            this.userInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.modifiedLabel = new System.Windows.Forms.Label();
            this.modifiedTextBox = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionMultiEditBox = new System.Windows.Forms.TextBox();
            this.modelNameLabel = new System.Windows.Forms.Label();
            this.modelNameEditBox = new System.Windows.Forms.TextBox();
            this.txtRasterWorkspace = new System.Windows.Forms.TextBox();
            this.txtRasterDatasetName = new System.Windows.Forms.TextBox();
            this.btnLoadRasterDataset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grbDGM = new System.Windows.Forms.GroupBox();
            this.grbProject = new System.Windows.Forms.GroupBox();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbTimeZone = new System.Windows.Forms.GroupBox();
            this.rbTimeZoneAll = new System.Windows.Forms.RadioButton();
            this.rbTimeZoneEurope = new System.Windows.Forms.RadioButton();
            this.diaryGroupBox.SuspendLayout();
            this.userInfoGroupBox.SuspendLayout();
            this.grbDGM.SuspendLayout();
            this.grbProject.SuspendLayout();
            this.gbTimeZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // newNotesLabel
            // 
            resources.ApplyResources(this.newNotesLabel, "newNotesLabel");
            this.newNotesLabel.Name = "newNotesLabel";
            this.toolTip1.SetToolTip(this.newNotesLabel, resources.GetString("newNotesLabel.ToolTip"));
            // 
            // newNotesMultiEditBox
            // 
            resources.ApplyResources(this.newNotesMultiEditBox, "newNotesMultiEditBox");
            this.newNotesMultiEditBox.Name = "newNotesMultiEditBox";
            this.toolTip1.SetToolTip(this.newNotesMultiEditBox, resources.GetString("newNotesMultiEditBox.ToolTip"));
            // 
            // diaryGroupBox
            // 
            resources.ApplyResources(this.diaryGroupBox, "diaryGroupBox");
            this.diaryGroupBox.Controls.Add(this.showDiaryTxtFileButton);
            this.diaryGroupBox.Controls.Add(this.newNotesLabel);
            this.diaryGroupBox.Controls.Add(this.newNotesMultiEditBox);
            this.diaryGroupBox.Name = "diaryGroupBox";
            this.diaryGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.diaryGroupBox, resources.GetString("diaryGroupBox.ToolTip"));
            // 
            // showDiaryTxtFileButton
            // 
            resources.ApplyResources(this.showDiaryTxtFileButton, "showDiaryTxtFileButton");
            this.showDiaryTxtFileButton.Name = "showDiaryTxtFileButton";
            this.toolTip1.SetToolTip(this.showDiaryTxtFileButton, resources.GetString("showDiaryTxtFileButton.ToolTip"));
            this.showDiaryTxtFileButton.UseVisualStyleBackColor = true;
            this.showDiaryTxtFileButton.Click += new System.EventHandler(this.showDiaryTxtFileButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.toolTip1.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // lastUserLabel
            // 
            resources.ApplyResources(this.lastUserLabel, "lastUserLabel");
            this.lastUserLabel.Name = "lastUserLabel";
            this.toolTip1.SetToolTip(this.lastUserLabel, resources.GetString("lastUserLabel.ToolTip"));
            // 
            // lastUserNameEditBox
            // 
            resources.ApplyResources(this.lastUserNameEditBox, "lastUserNameEditBox");
            this.lastUserNameEditBox.Name = "lastUserNameEditBox";
            this.lastUserNameEditBox.TabStop = false;
            this.toolTip1.SetToolTip(this.lastUserNameEditBox, resources.GetString("lastUserNameEditBox.ToolTip"));
            // 
            // userInfoGroupBox
            // 
            resources.ApplyResources(this.userInfoGroupBox, "userInfoGroupBox");
            this.userInfoGroupBox.Controls.Add(this.modifiedLabel);
            this.userInfoGroupBox.Controls.Add(this.modifiedTextBox);
            this.userInfoGroupBox.Controls.Add(this.lastUserNameEditBox);
            this.userInfoGroupBox.Controls.Add(this.lastUserLabel);
            this.userInfoGroupBox.Name = "userInfoGroupBox";
            this.userInfoGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.userInfoGroupBox, resources.GetString("userInfoGroupBox.ToolTip"));
            // 
            // modifiedLabel
            // 
            resources.ApplyResources(this.modifiedLabel, "modifiedLabel");
            this.modifiedLabel.Name = "modifiedLabel";
            this.toolTip1.SetToolTip(this.modifiedLabel, resources.GetString("modifiedLabel.ToolTip"));
            // 
            // modifiedTextBox
            // 
            resources.ApplyResources(this.modifiedTextBox, "modifiedTextBox");
            this.modifiedTextBox.Name = "modifiedTextBox";
            this.modifiedTextBox.TabStop = false;
            this.toolTip1.SetToolTip(this.modifiedTextBox, resources.GetString("modifiedTextBox.ToolTip"));
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            this.toolTip1.SetToolTip(this.descriptionLabel, resources.GetString("descriptionLabel.ToolTip"));
            // 
            // descriptionMultiEditBox
            // 
            this.descriptionMultiEditBox.AcceptsReturn = true;
            this.descriptionMultiEditBox.AcceptsTab = true;
            resources.ApplyResources(this.descriptionMultiEditBox, "descriptionMultiEditBox");
            this.descriptionMultiEditBox.Name = "descriptionMultiEditBox";
            this.toolTip1.SetToolTip(this.descriptionMultiEditBox, resources.GetString("descriptionMultiEditBox.ToolTip"));
            // 
            // modelNameLabel
            // 
            resources.ApplyResources(this.modelNameLabel, "modelNameLabel");
            this.modelNameLabel.Name = "modelNameLabel";
            this.toolTip1.SetToolTip(this.modelNameLabel, resources.GetString("modelNameLabel.ToolTip"));
            // 
            // modelNameEditBox
            // 
            resources.ApplyResources(this.modelNameEditBox, "modelNameEditBox");
            this.modelNameEditBox.Name = "modelNameEditBox";
            this.toolTip1.SetToolTip(this.modelNameEditBox, resources.GetString("modelNameEditBox.ToolTip"));
            // 
            // txtRasterWorkspace
            // 
            resources.ApplyResources(this.txtRasterWorkspace, "txtRasterWorkspace");
            this.txtRasterWorkspace.Name = "txtRasterWorkspace";
            this.toolTip1.SetToolTip(this.txtRasterWorkspace, resources.GetString("txtRasterWorkspace.ToolTip"));
            // 
            // txtRasterDatasetName
            // 
            resources.ApplyResources(this.txtRasterDatasetName, "txtRasterDatasetName");
            this.txtRasterDatasetName.Name = "txtRasterDatasetName";
            this.toolTip1.SetToolTip(this.txtRasterDatasetName, resources.GetString("txtRasterDatasetName.ToolTip"));
            // 
            // btnLoadRasterDataset
            // 
            resources.ApplyResources(this.btnLoadRasterDataset, "btnLoadRasterDataset");
            this.btnLoadRasterDataset.Name = "btnLoadRasterDataset";
            this.toolTip1.SetToolTip(this.btnLoadRasterDataset, resources.GetString("btnLoadRasterDataset.ToolTip"));
            this.btnLoadRasterDataset.UseVisualStyleBackColor = true;
            this.btnLoadRasterDataset.Click += new System.EventHandler(this.btnLoadRasterDataset_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // grbDGM
            // 
            resources.ApplyResources(this.grbDGM, "grbDGM");
            this.grbDGM.Controls.Add(this.txtRasterDatasetName);
            this.grbDGM.Controls.Add(this.label2);
            this.grbDGM.Controls.Add(this.txtRasterWorkspace);
            this.grbDGM.Controls.Add(this.label1);
            this.grbDGM.Controls.Add(this.btnLoadRasterDataset);
            this.grbDGM.Name = "grbDGM";
            this.grbDGM.TabStop = false;
            this.toolTip1.SetToolTip(this.grbDGM, resources.GetString("grbDGM.ToolTip"));
            // 
            // grbProject
            // 
            resources.ApplyResources(this.grbProject, "grbProject");
            this.grbProject.Controls.Add(this.descriptionMultiEditBox);
            this.grbProject.Controls.Add(this.modelNameEditBox);
            this.grbProject.Controls.Add(this.descriptionLabel);
            this.grbProject.Controls.Add(this.modelNameLabel);
            this.grbProject.Name = "grbProject";
            this.grbProject.TabStop = false;
            this.toolTip1.SetToolTip(this.grbProject, resources.GetString("grbProject.ToolTip"));
            // 
            // cmbTimeZone
            // 
            resources.ApplyResources(this.cmbTimeZone, "cmbTimeZone");
            this.cmbTimeZone.FormattingEnabled = true;
            this.cmbTimeZone.Name = "cmbTimeZone";
            this.toolTip1.SetToolTip(this.cmbTimeZone, resources.GetString("cmbTimeZone.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // gbTimeZone
            // 
            resources.ApplyResources(this.gbTimeZone, "gbTimeZone");
            this.gbTimeZone.Controls.Add(this.rbTimeZoneAll);
            this.gbTimeZone.Controls.Add(this.rbTimeZoneEurope);
            this.gbTimeZone.Controls.Add(this.cmbTimeZone);
            this.gbTimeZone.Controls.Add(this.label3);
            this.gbTimeZone.Name = "gbTimeZone";
            this.gbTimeZone.TabStop = false;
            this.toolTip1.SetToolTip(this.gbTimeZone, resources.GetString("gbTimeZone.ToolTip"));
            // 
            // rbTimeZoneAll
            // 
            resources.ApplyResources(this.rbTimeZoneAll, "rbTimeZoneAll");
            this.rbTimeZoneAll.Name = "rbTimeZoneAll";
            this.toolTip1.SetToolTip(this.rbTimeZoneAll, resources.GetString("rbTimeZoneAll.ToolTip"));
            this.rbTimeZoneAll.UseVisualStyleBackColor = true;
            this.rbTimeZoneAll.CheckedChanged += new System.EventHandler(this.rbTimeZoneAll_CheckedChanged);
            // 
            // rbTimeZoneEurope
            // 
            resources.ApplyResources(this.rbTimeZoneEurope, "rbTimeZoneEurope");
            this.rbTimeZoneEurope.Checked = true;
            this.rbTimeZoneEurope.Name = "rbTimeZoneEurope";
            this.rbTimeZoneEurope.TabStop = true;
            this.toolTip1.SetToolTip(this.rbTimeZoneEurope, resources.GetString("rbTimeZoneEurope.ToolTip"));
            this.rbTimeZoneEurope.UseVisualStyleBackColor = true;
            // 
            // He7EditProjectDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.gbTimeZone);
            this.Controls.Add(this.grbProject);
            this.Controls.Add(this.grbDGM);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.userInfoGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.diaryGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "He7EditProjectDialog";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.diaryGroupBox.ResumeLayout(false);
            this.diaryGroupBox.PerformLayout();
            this.userInfoGroupBox.ResumeLayout(false);
            this.userInfoGroupBox.PerformLayout();
            this.grbDGM.ResumeLayout(false);
            this.grbDGM.PerformLayout();
            this.grbProject.ResumeLayout(false);
            this.grbProject.PerformLayout();
            this.gbTimeZone.ResumeLayout(false);
            this.gbTimeZone.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Text that TxtValue writes into the diary for a null or empty value.
        /// </summary>
        readonly string m_noValueText = Common.Properties.Resources.NO_VALUE;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label newNotesLabel;
        private System.Windows.Forms.TextBox newNotesMultiEditBox;
        private System.Windows.Forms.GroupBox diaryGroupBox;

        private System.Windows.Forms.Button showDiaryTxtFileButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label lastUserLabel;
        private System.Windows.Forms.TextBox lastUserNameEditBox;
        private System.Windows.Forms.GroupBox userInfoGroupBox;
        private System.Windows.Forms.Label modifiedLabel;
        private System.Windows.Forms.TextBox modifiedTextBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox descriptionMultiEditBox;
        private System.Windows.Forms.Label modelNameLabel;
        private System.Windows.Forms.TextBox modelNameEditBox;
        private System.Windows.Forms.TextBox txtRasterWorkspace;
        private System.Windows.Forms.TextBox txtRasterDatasetName;
        private System.Windows.Forms.Button btnLoadRasterDataset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grbDGM;
        private System.Windows.Forms.GroupBox grbProject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbTimeZone;
        private System.Windows.Forms.GroupBox gbTimeZone;
        private System.Windows.Forms.RadioButton rbTimeZoneEurope;
        private System.Windows.Forms.RadioButton rbTimeZoneAll;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectRepository"></param>
        public He7EditProjectDialog(IFogProjectRepository projectRepository)
        {
            // Must run first, because every loader below writes into controls created here.
            InitializeComponent();

            m_configManager = projectRepository.ConfigurationManager;
            m_currentProject = projectRepository.CurrentProject;
            m_fileSytem = new FogWorkspaceFileSystem(m_configManager);
            m_appContext = new FOG.Common.ApplicationContext(m_currentProject.Structure.Application);
            // Assumes the application document is an IMxDocument; the cast throws otherwise.
            var map = ((IMxDocument)m_currentProject.Structure.Application.Document).FocusMap;
            m_mapContext = m_appContext.GetMapContext(map);

            LoadLastUserName();
            LoadLastModified();
            LoadModelNameEditBox();
            LoadDescriptionMultiEditBox();
            LoadRasterWorkspaceEditBox();
            LoadRasterDatasetNameEditBox();

            // Checking rbTimeZoneAll raises CheckedChanged, which already rebuilds the list once;
            // the explicit LoadTimeZone call below covers the Europe-only case. For example, a
            // stored "America/Chicago" switches to the full list so it can be selected, while
            // "Europe/Berlin" or "UTC" keeps the filter.
            if (TimeZoneOutsideEurope())
            {
                rbTimeZoneAll.Checked = true;
            }
            LoadTimeZone();

            UpdateOkButtonStatus();

            DialogHelpCode = FogHelpCodes.EditProjectDialog;
        }



        /// <summary>
        /// Returns true when the project metadata can be read; if reading it throws, the exception
        /// is wrapped in a new FOGException and false is returned, which makes OK undo directory
        /// creation.
        /// </summary>
        private bool AcceptFolderChanges()
        {
            try
            {
                var meta = m_currentProject.Metadata;

                return true;
            }
            catch(Exception ex)
            {
                new FOGException(Common.Properties.Resources.EDIT_PROJECT_DIALOG_UNKNOWN_INFO, ex);
                return false;
            }
        }

        #region Private fnctions - population of UI controls

        /// <summary>
        /// On failure the box is cleared rather than left with its designer text.
        /// </summary>
        private void LoadLastModified()
        {
            try
            {
                modifiedTextBox.Text = m_currentProject.Metadata.LastModified;
            }
            catch (Exception)
            {
                modifiedTextBox.Clear();
            }
        }

        /// <summary>
        /// If the metadata read fails, the box keeps whatever text the designer gave it; the next
        /// three loaders behave the same way.
        /// </summary>
        private void LoadDescriptionMultiEditBox()
        {
            try
            {
                descriptionMultiEditBox.Text = m_currentProject.Metadata.Description;
            }
            catch (Exception) { }
        }

        private void LoadModelNameEditBox()
        {
            try
            {
                modelNameEditBox.Text = m_currentProject.Metadata.ModelName;
            }
            catch (Exception) { }
        }

        private void LoadRasterWorkspaceEditBox()
        {
            try
            {
                txtRasterWorkspace.Text = m_currentProject.Metadata.RasterDatasetWorkspacePath;
            }
            catch (Exception) { }
        }

        private void LoadRasterDatasetNameEditBox()
        {
            try
            {
                txtRasterDatasetName.Text = m_currentProject.Metadata.RasterDatasetName;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Cleared on failure, like LoadLastModified.
        /// </summary>
        private void LoadLastUserName()
        {
            try
            {
                lastUserNameEditBox.Text = m_currentProject.Metadata.LastUser;
            }
            catch (Exception)
            {
                lastUserNameEditBox.Clear();
            }
        }

        /// <summary>
        /// True only for a non-empty ID that starts with neither "Europe/" nor "UTC"; an empty or
        /// missing ID counts as inside Europe.
        /// </summary>
        private bool TimeZoneOutsideEurope()
        {
            string timeZoneId = m_currentProject.Metadata.TimeZoneId;
            return !string.IsNullOrEmpty(timeZoneId) && !timeZoneId.StartsWith("Europe/") && !timeZoneId.StartsWith("UTC");
        }

        /// <summary>
        /// Rebuilds the combo's data source: first a "none" entry with a null Tag, then each Tzdb
        /// ID, limited to "Europe/" IDs and exactly "UTC" while the Europe button is checked. The
        /// stored metadata ID is reselected if it survives the filter; otherwise "none" stays
        /// selected. Because the list is rebuilt, toggling the radio buttons discards the user's
        /// current pick and returns to the stored ID.
        /// </summary>
        private void LoadTimeZone()
        {
            var storedTimeZoneId = m_currentProject.Metadata.TimeZoneId;
            // ComboBoxItem here is the WPF type, used only as a data item; the combo shows its
            // Content.
            cmbTimeZone.DisplayMember = nameof(ComboBoxItem.Content);
            var items = new List<ComboBoxItem>();
            ComboBoxItem selection = null;
            items.Add(new ComboBoxItem { Content = FOG.Common.Properties.Resources.NONE_VALUE, Tag = null });
            foreach (var id in DateTimeZoneProviders.Tzdb.Ids)
            {
                if(!rbTimeZoneEurope.Checked || id.StartsWith("Europe/") || id == "UTC")
                {
                    var item = new ComboBoxItem
                    {
                        Content = id,
                        Tag = id
                    };
                    if (!string.IsNullOrEmpty(storedTimeZoneId) && (string)item.Tag == storedTimeZoneId)
                    {
                        selection = item;
                    }
                    items.Add(item);
                }
            }
            // Setting DataSource selects the first item; index 0 is set explicitly so
            // GetTimeZoneId always finds a selected item.
            cmbTimeZone.DataSource = items;
            cmbTimeZone.SelectedIndex = 0;
            if (selection != null)
            {
                cmbTimeZone.SelectedItem = selection;
            }
        }

        #endregion

        #region Private functions - other things

        /// <summary>
        /// OK is always enabled; there is no validation of the fields.
        /// </summary>
        private void UpdateOkButtonStatus()
        {
            okButton.Enabled = true;
        }

        /// <summary>
        /// Appends an entry to the project diary file (the true argument opens it for append): an
        /// intro line with the repository time and last user, one " name = value" line per field,
        /// optional new notes, then a dash separator as long as the intro line. Any failure is
        /// wrapped in a FOGException carrying the diary path and is not rethrown.
        /// </summary>
        private void SaveDiaryInfo()
        {
            string pathDiaryFile = string.Empty;
            try
            {
                pathDiaryFile =
                    FogProjectFileStructureHelper.GetDiaryFileLocation(m_currentProject);

                using (StreamWriter diaryWriter =
                    new StreamWriter(pathDiaryFile, true))
                {
                    string introLine =
                        string.Format(
                            Common.Properties.Resources.DIARY_INTRO_TEMPLATE,
                            m_configManager.RepositoryDescription.GetTimeString(),
                            lastUserNameEditBox.Text);

                    diaryWriter.WriteLine(introLine);

                    // Write user information
                    diaryWriter.WriteLine(Common.Properties.Resources.DIARY_USER_INFO);
                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_LAST_USER, lastUserNameEditBox.Text));
                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_LAST_MODIFIED, modifiedTextBox.Text));

                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_MODEL_FOLDER_NAME, modelNameEditBox.Text));
                    // Newlines in the description become spaces so the attribute stays on one
                    // diary line.
                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_DESCRIPTION, descriptionMultiEditBox.Text.Replace(Environment.NewLine, " ")));
                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_RASTER_WORKSPACE_PATH, txtRasterWorkspace.Text));
                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_RASTER_DATASET_NAME, txtRasterDatasetName.Text));

                    diaryWriter.WriteLine(
                        TxtValue(Common.Properties.Resources.METADATA_TIME_ZONE, GetTimeZoneId()));

                    // The notes section is written only if the user typed something; the notes
                    // themselves keep their line breaks.
                    if (newNotesMultiEditBox.Text.Length > 0)
                    {
                        diaryWriter.WriteLine();
                        diaryWriter.WriteLine(Common.Properties.Resources.DIARY_NEW_NOTES);
                        diaryWriter.WriteLine();

                        diaryWriter.WriteLine(newNotesMultiEditBox.Text);
                        // WriteLine of a NewLine string writes two line breaks, leaving a blank
                        // gap before the separator.
                        diaryWriter.WriteLine(Environment.NewLine);
                    }
                    diaryWriter.WriteLine(new string('-', introLine.Length));
                    diaryWriter.WriteLine("");
                    diaryWriter.Flush();
                    diaryWriter.Close();
                }
            }
            catch (Exception ex)
            {
                new FOGException(Common.Properties.Resources.UNABLE_TO_UPDATE_DIARY + pathDiaryFile, ex);
            }
        }

        /// <summary>
        /// Returns the selected zone's ID, or an empty string for the "none" entry, whose Tag is
        /// null.
        /// </summary>
        private string GetTimeZoneId()
        {
            string timeZoneId = ((ComboBoxItem)cmbTimeZone.SelectedItem).Tag as string;
            if (timeZoneId == null)
                return string.Empty;

            return timeZoneId;
        }

        /// <summary>
        /// Formats one diary line as a leading space, the name, " = ", then the value. Null or
        /// empty values become m_noValueText; for example, name "Last User" with value "" gives "
        /// Last User = " followed by that text.
        /// </summary>
        private string TxtValue(string attributeName, object storage)
        {
            string value = (storage == null) ? m_noValueText : storage.ToString();
            if (string.IsNullOrEmpty(value))
                value = m_noValueText;

            return " " + attributeName + " = " + value;
        }

        #endregion

        #region Events

        /// <summary>
        /// Order matters: directory creation is settled first, then the metadata fields are written
        /// by their string keys and saved, the diary is written, and only then is the raster layer
        /// added. Raster failures are swallowed so they cannot undo the saved metadata, and other
        /// errors go to the unknown-error message. The form still closes with OK either way.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (AcceptFolderChanges())
                {
                    m_fileSytem.AcceptDirectoryCreation();
                }
                else
                {
                    m_fileSytem.UndoDirectoryCreation();
                }

                m_currentProject.Metadata.SetValue("Last User", lastUserNameEditBox.Text);
                m_currentProject.Metadata.SetValue("Last Modified", modifiedTextBox.Text);
                m_currentProject.Metadata.SetValue("Model (Folder) Name", modelNameEditBox.Text);
                // Only "\r\n" is replaced here, unlike the diary, which replaces
                // Environment.NewLine.
                m_currentProject.Metadata.SetValue("Description", descriptionMultiEditBox.Text.Replace("\r\n", " "));
                m_currentProject.Metadata.SetValue("Raster dataset workspace path", txtRasterWorkspace.Text);
                m_currentProject.Metadata.SetValue("Raster dataset name", txtRasterDatasetName.Text);
                m_currentProject.Metadata.SetValue("Time Zone Id", GetTimeZoneId());
                m_currentProject.Metadata.SaveLastModifiedNow(true);

                SaveDiaryInfo();

                // Add raster layer to map
                IRasterDataset raster;
                try
                {
                    // Reads workspace and name back from the metadata just saved, so the values
                    // come from the text boxes, not from the browse dialog's Tag.
                    raster = GdbUtils.GetRasterDataset(
                        m_currentProject.Metadata.RasterDatasetWorkspacePath,
                        m_currentProject.Metadata.RasterDatasetName);
                }
                catch (Exception)
                {
                    raster = null;
                }

                try
                {
                    if (raster == null)
                    {
                        // No dataset (empty fields or a load error) means no layer is added, with
                        // no message.
                        return;
                    }

                    IRasterLayer newRasterLayer = new RasterLayerClass();
                    newRasterLayer.CreateFromDataset(raster);

                    var rasterExists = false;

                    for (int i = 0; i < m_mapContext.Map.LayerCount; i++)
                    {
                        var layer = m_mapContext.Map.get_Layer(i);

                        // Duplicates are found by comparing raster layer file paths; the loop does
                        // not stop at the first match.
                        if (layer is IRasterLayer rasterLayer && rasterLayer.FilePath == newRasterLayer.FilePath)
                        {
                            rasterExists = true;
                        }
                    }

                    if (!rasterExists)
                    {
                        m_mapContext.Map.AddLayer(newRasterLayer);
                        // Moves the new layer to the last index, under the existing layers in
                        // drawing order.
                        m_mapContext.Map.MoveLayer(newRasterLayer, m_mapContext.Map.LayerCount - 1);

                        int srRaster = ((IRasterProps)newRasterLayer.Raster).SpatialReference.FactoryCode;
                        // Factory code of the "Manhole" feature class's spatial reference, or -1
                        // when the class or its reference is unavailable; -1 never equals a real
                        // raster code, so the warning appears.
                        int srMHs =
                            (m_currentProject.Structure["Manhole"].ESRIFeatureClass as IGeoDataset)
                            ?.SpatialReference?.FactoryCode ?? -1;
                        if (srRaster != srMHs)
                        {
                            m_appContext.ShowWarningMessage(
                                string.Format(
                                    Resources.DEM_RASTER_HAS_DEVIANT_SPATIAL_REFERENCE,
                                    srRaster, srMHs)
                                );
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }



        /// <summary>
        /// Undoes any pending directory creation; the button's DialogResult then closes the form.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                m_fileSytem.UndoDirectoryCreation();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Creates an empty diary file if it is missing, so there is always a file to open, then
        /// hands its path to Process.Start in a normal window.
        /// </summary>
        private void showDiaryTxtFileButton_Click(object sender, EventArgs e)
        {
            try
            {
                string filePath = FogProjectFileStructureHelper.GetDiaryFileLocation(m_currentProject);
                FileInfo fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                {
                    // Create file
                    using (FileStream fs = fileInfo.Create())
                    {
                        fs.Close();
                    }
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(filePath);
                startInfo.WindowStyle = ProcessWindowStyle.Normal;

                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Opens an ArcCatalog dialog filtered to raster datasets, with single selection and this
        /// form as parent. The first selection fills the workspace box from the parent's full name
        /// and the name box from the dataset name, and keeps the IRasterDataset in the workspace
        /// box's Tag. The COM objects are released along the way, the dialog itself in finally.
        /// Errors are ignored, leaving the boxes as they were.
        /// </summary>
        private void btnLoadRasterDataset_Click(object sender, EventArgs e)
        {
            IGxDialog raster = new GxDialogClass();
            try
            {
                raster.AllowMultiSelect = false;
                raster.Title = Common.Properties.Resources.CAPTION_CHOOSE_RASTER;
                IGxObjectFilterCollection filter = (IGxObjectFilterCollection)raster;
                IGxObjectFilter rasterfilter = new GxFilterRasterDatasetsClass();
                filter.AddFilter(rasterfilter, false);

                IEnumGxObject gxObjects;
                if (raster.DoModalOpen(Handle.ToInt32(), out gxObjects))
                {
                    //Update window !
                    Application.DoEvents();
                    Application.DoEvents();

                    if (gxObjects != null)
                    {
                        var gxObject = gxObjects.Next();
                        if (gxObject is IGxDataset gxDataset)
                        {
                            txtRasterWorkspace.Text = gxObject.Parent.FullName;
                            txtRasterDatasetName.Text = gxObject.Name;
                            txtRasterWorkspace.Tag = gxDataset.Dataset as IRasterDataset;
                            CommonUtils.ReleaseComObject(gxObject);
                        }
                        CommonUtils.ReleaseComObject(gxObjects);
                    }
                }
                CommonUtils.ReleaseComObject(rasterfilter);
            }
            catch (Exception)
            {
            }
            finally
            {
                CommonUtils.ReleaseComObject(raster);
            }
        }

        /// <summary>
        /// Runs both when "all" is checked and when it is unchecked by selecting Europe, so the
        /// list follows either change.
        /// </summary>
        private void rbTimeZoneAll_CheckedChanged(object sender, EventArgs e)
        {
            LoadTimeZone();
        }

        #endregion

        /// <summary>
        /// Disposes the components container, which holds the tooltip, before the base dialog
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
