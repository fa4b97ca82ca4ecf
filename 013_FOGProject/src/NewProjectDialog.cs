/*
 * Collects the settings for a new project (name, parent folder, optional timestamp suffix, map and
 * distance spatial references) and stores them in NewProjectParameters. OnLoad first applies the
 * default spatial references, then restores the current user's saved settings, and only then
 * subscribes the name and timestamp handlers and runs validation once. txtProjectName_TextChanged
 * handles every edit: it rebuilds the read-only full path, sets the error icon and
 * m_isModelPathWrong, and refreshes the OK button. The map and distance setters call each other so
 * the two references stay consistent. Closing with OK creates the model directory and checks the
 * template, then either accepts the directory and saves settings or undoes it and turns the result
 * into Cancel.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement;
using Evdania.Logger;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// NewProjectParameters holds the result; ProjectType and NewProjectDir are filled only when
    /// the dialog closes with OK and both checks in OnClosed pass.
    /// </summary>
    internal class NewProjectDialog : StandardApplicationDialog
    {
        #region Private Constants
        /// <summary>
        /// All saved values of this dialog are grouped under this task name, so renaming it or any
        /// key below makes previously saved user values unreachable.
        /// </summary>
        private const string DIALOG_TASK_NAME = "NewProjectDialog";
        private const string ADD_TIME_STAMP_PROPERTY = "AddTimeStamp";
        private const string ENGINE_TYPE_PROPERTY = "EngineType";
        /// <summary>
        /// The value saved under this key is the parent folder of the last full path, not the full
        /// path itself.
        /// </summary>
        private const string MODEL_PATH_PROPERTY = "Model FullPath";
        private const string PROJECT_SPATIAL_REFERENCE_CODE = "ProjectSpatialReferenceCode";
        private const string DISTANCE_SPATIAL_REFERENCE_CODE = "DistanceSpatialReferenceCode";
        #endregion
        #region Public Constructors
        /// <summary>
        /// fileSystem must not be null, because its ConfigurationManager is read right away and it
        /// later creates, accepts or undoes the project directory.
        /// </summary>
        public NewProjectDialog(FOG.Interfaces.IFogFileSystem fileSystem)
            : base()
        {
            InitializeComponent();

            m_fileSystem = fileSystem;

            m_configManager = fileSystem.ConfigurationManager;

            // Starts empty; the spatial references are filled in OnLoad and the project type and
            // directory in OnClosed.
            NewProjectParameters = new FOG.Project.ProjectManagement.FogNewProjectParameters { };

            DialogHelpCode = FogHelpCodes.NewProjectDialog;
        }
        #endregion
        #region Public Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FOG.Project.ProjectManagement.FogNewProjectParameters NewProjectParameters { get; private set; }
        #endregion
        #region Private Properties
        /// <summary>
        /// Returns the fixed value ProjectTypes.Tutti, so every default lookup, template lookup and
        /// saved engine name uses that type's configuration.
        /// </summary>
        private FOG.Interfaces.ProjectTypes SelectedEngineType
        {
            get
            {
                return ProjectTypes.Tutti;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// OK is enabled only when the name is non-empty and valid and a parent folder is known;
        /// for example, a valid name with no folder chosen still leaves OK disabled.
        /// </summary>
        private void UpdateOKButtonState()
        {
            if (!m_isModelPathWrong && (txtProjectName.TextLength > 0))
            {
                btnOK.Enabled = (m_standaloneProjectDir != null);
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the project type's default distance code, or WGS 1984 UTM zone 33N when no
        /// configuration exists; a geographic result is rejected by SetDistanceSpatialReference
        /// with a warning.
        /// </summary>
        private void InitDistanceSpatialReferenceByDefault()
        {
            ISpatialReference coordSys = null;
            IFogProjectTypeConfiguration projectTypeConfiguration = m_configManager.GetProjectTypeConfiguration(SelectedEngineType);

            if (projectTypeConfiguration != null)
            {
                coordSys = GeometryUtils.CreateSpatialReference(projectTypeConfiguration.DefaultDistanceSpatialReferenceCode);
            }
            else
            {
                coordSys = GeometryUtils.CreateSpatialReference((int)esriSRProjCSType.esriSRProjCS_WGS1984UTM_33N);
            }

            SetDistanceSpatialReference(coordSys);
        }

        /// <summary>
        /// Same lookup as the distance default but for the map; because SetMapSpatialReference may
        /// also overwrite the distance reference, calling this after the distance default lets the
        /// map win.
        /// </summary>
        private void InitMapSpatialReferenceByDefault()
        {
            ISpatialReference coordSys = null;
            IFogProjectTypeConfiguration projectTypeConfiguration = m_configManager.GetProjectTypeConfiguration(SelectedEngineType);

            if (projectTypeConfiguration != null)
            {
                coordSys = GeometryUtils.CreateSpatialReference(projectTypeConfiguration.DefaultMapSpatialReferenceCode);
            }
            else
            {
                coordSys = GeometryUtils.CreateSpatialReference((int)esriSRProjCSType.esriSRProjCS_WGS1984UTM_33N);
            }

            SetMapSpatialReference(coordSys);
        }

        /// <summary>
        /// A null reference, for example from a failed code lookup, leaves both parameters and the
        /// text boxes unchanged.
        /// </summary>
        private void SetMapSpatialReference(ISpatialReference mapSpatialReference)
        {
            if (mapSpatialReference == null)
            {
                return;
            }

            NewProjectParameters.SpatialReference = mapSpatialReference;
            txtMapCoordSys.Value = mapSpatialReference.Name;

            // A projected or unknown map reference is reused for distances and the distance picker
            // is locked; any other kind, such as geographic, keeps the current distance reference
            // and unlocks the picker.
            if (CanUseProjectSpatialReferenceForDistances(mapSpatialReference))
            {
                SetDistanceSpatialReference(mapSpatialReference);
                btnSelectDistanceCoordSys.Enabled = false;
            }
            else
            {
                btnSelectDistanceCoordSys.Enabled = true;
            }
        }

        /// <summary>
        /// True only for unknown or projected systems; geographic systems return false because
        /// distances need a projected one.
        /// </summary>
        private bool CanUseProjectSpatialReferenceForDistances(ISpatialReference projectSpatialReference)
        {
            return projectSpatialReference is IUnknownCoordinateSystem ||
                projectSpatialReference is IProjectedCoordinateSystem;
        }

        /// <summary>
        /// Rejects null silently and a geographic system with a warning; in both cases the previous
        /// distance reference stays in place.
        /// </summary>
        private void SetDistanceSpatialReference(ISpatialReference distanceSR)
        {
            if (distanceSR == null)
            {
                return;
            }

            if (distanceSR is IGeographicCoordinateSystem)
            {
                CommonUtils.ShowMessage(this, Resources.CANT_USE_GEOGRAPHIC_CS_FOR_CALC,
                    Resources.CREATE_NEW_PROJECT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewProjectParameters.DistanceSpatialReference = distanceSR;
            txtDistanceCoordSys.Value = distanceSR.Name;

            // An unknown distance system forces the map to the same system. SetMapSpatialReference
            // then calls back into this method, but because the map is now unknown the inner call
            // takes the else branch, so the recursion stops after one round. The inner call leaves
            // the picker enabled, so the following line must disable it afterwards.
            if (distanceSR is IUnknownCoordinateSystem && 
                !(NewProjectParameters.SpatialReference is IUnknownCoordinateSystem))
            {
                SetMapSpatialReference(distanceSR);
                btnSelectDistanceCoordSys.Enabled = false;
            }
            else
            {
                btnSelectDistanceCoordSys.Enabled = true;
            }
        }
        #endregion
        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            foreach (IFogProjectTypeConfiguration projectTypeConfiguration in m_configManager.AvailableProjectTypeConfigurations)
            {
                string projectTypeName = projectTypeConfiguration.Name;
                ProjectTypes projectType = projectTypeConfiguration.ProjectType;
                // The configuration manager should return only available configurations,
                // but we double check this here anyway ...
                if (!m_configManager.IsProjectAvailable(projectType))
                {
                    continue;
                }

                RadioButton radioButton = new RadioButton()
                {
                    Margin = new Padding(3, 0, 3, 0),
                    TabStop = true,
                    Tag = projectType,
                    Text = projectTypeName,
                    UseVisualStyleBackColor = true
                };
                radioButton.CheckedChanged += new EventHandler(ProjectTypeChanged);
            }

            // Defaults are applied first so that saved codes in LoadDialogSettings can override
            // them.
            InitMapSpatialReferenceByDefault();
            LoadDialogSettings();
            UpdateModelFullPathEditBox();
            // Handlers are subscribed only after the settings are restored, so setting the
            // checkbox during loading does not trigger validation early; the explicit call below
            // then validates once with the final state.
            chbAddTimeStamp.CheckedChanged += new EventHandler(chbAddTimeStamp_CheckedChanged);
            txtProjectName.TextChanged += new EventHandler(txtProjectName_TextChanged);
            // TextChanged event is handled after all controllers are Checked
            // in order to update Error message in the help section
            txtProjectName_TextChanged(this.txtProjectName, EventArgs.Empty);
        }

        /// <summary>
        /// Without a current user nothing is restored; the defaults stay and the folder stays null,
        /// so OK remains disabled until a folder is picked.
        /// </summary>
        private void LoadDialogSettings()
        {
            IFogUser user = m_configManager.CurrentUser;

            if (user == null)
            {
                return;
            }

            // Falls back to true (timestamp on) when nothing has been saved yet.
            chbAddTimeStamp.Checked = user.GetValue(DIALOG_TASK_NAME, ADD_TIME_STAMP_PROPERTY, true);

            btnSelectCityPath.Enabled = true;
            try
            {
                // A missing or nonexistent saved folder leaves m_standaloneProjectDir null; any
                // exception from building the DirectoryInfo is swallowed with the same result.
                string standaloneModelPath = user.GetValue(DIALOG_TASK_NAME, MODEL_PATH_PROPERTY, "");
                if (System.IO.Directory.Exists(standaloneModelPath))
                {
                    m_standaloneProjectDir = new DirectoryInfo(standaloneModelPath);
                }
            }
            catch (Exception) { }

            if ((m_standaloneProjectDir != null) && !m_standaloneProjectDir.Exists)
            {
                m_standaloneProjectDir = null;
            }

            // This runs before UpdateModelFullPathEditBox in OnLoad, so it sees the path box as it
            // was before the first rebuild; an empty box sends focus to the folder button.
            if (txtFullPath.TextLength == 0)
            {
                btnSelectCityPath.Select();
                btnSelectCityPath.Focus();
            }
            else
            {
                txtProjectName.Select();
                txtProjectName.Focus();
            }

            LoadSpatialReferenceSettings();
        }

        /// <summary>
        /// -1 is the "never saved" marker for both codes, and only codes of zero or more are looked
        /// up.
        /// </summary>
        private void LoadSpatialReferenceSettings()
        {
            IFogUser user = m_configManager.CurrentUser;

            if (user == null)
            {
                return;
            }

            int srCode = user.GetValue(DIALOG_TASK_NAME, PROJECT_SPATIAL_REFERENCE_CODE, -1);
            int dsrCode = user.GetValue(DIALOG_TASK_NAME, DISTANCE_SPATIAL_REFERENCE_CODE, -1);

            if (srCode >= 0)
            {
                ISpatialReference mapSR = GeometryUtils.CreateSpatialReference(srCode);
                if (mapSR != null)
                {
                    SetMapSpatialReference(mapSR);

                    // A projected or unknown saved map reference has already been copied to the
                    // distance reference, so the saved distance code is ignored; otherwise the
                    // saved distance code is applied, and a geographic one is rejected.
                    if (CanUseProjectSpatialReferenceForDistances(mapSR))
                    {
                        return;
                    }
                }
            }

            if (dsrCode >= 0)
            {
                ISpatialReference distanceSR = GeometryUtils.CreateSpatialReference(dsrCode);
                if (distanceSR != null)
                {
                    SetDistanceSpatialReference(distanceSR);
                }
            }
        }

        /// <summary>
        /// DialogResult is read after the base close, and the rollback branches below replace OK
        /// with Cancel.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (DialogResult == DialogResult.Cancel)
            {
                // The user canceled the dialog the created directory must be deleted.
                m_fileSystem.UndoDirectoryCreation();
            }
            else if (DialogResult == DialogResult.OK)
            {
                // Set before anything else in the OK branch so that SaveDialogSettings can look up
                // the configuration name for this type.
                NewProjectParameters.ProjectType = SelectedEngineType;
                try
                {
                    // The full path text names the model database directory itself; its parent
                    // becomes the project directory. For example,
                    // "C:\Projects\Alpha_yyyyMMddHHmmss" gives "C:\Projects" as NewProjectDir.
                    DirectoryInfo existingModelDir = m_fileSystem.CreateNewModelDatabaseDirectory(txtFullPath.Text);
                    NewProjectParameters.NewProjectDir = existingModelDir.Parent;
                }
                catch (Exception exception)
                {
                    m_fileSystem.UndoDirectoryCreation();
                    // Nothing was made: the user learns why, and the caller gets no OK.
                    CommonUtils.ShowMessage(this, exception.Message, Resources.CREATE_NEW_PROJECT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                try
                {
                    // The template is chosen by engine type and the current template language, and
                    // it must exist as a directory; a thrown lookup error and a missing folder
                    // both end in the same undo and Cancel.
                    FogProjectDefaultTemplateName templateName = new FogProjectDefaultTemplateName(SelectedEngineType, m_configManager.CurrentTemplateLanguage);
                    string templateGdbPath = m_configManager.GetDefaultModelTemplateGdbPath(templateName);
                    // A missing template goes to the same rollback as a failed template lookup.
                    if (!Directory.Exists(templateGdbPath))
                        throw new Exception(string.Format(Resources.CANT_FIND_TEMPLATES, templateGdbPath));
                }
                catch (Exception exception)
                {
                    m_fileSystem.UndoDirectoryCreation();
                    CommonUtils.ShowMessage(this, exception.Message, Resources.CREATE_NEW_PROJECT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                // Accept directory creation.
                m_fileSystem.AcceptDirectoryCreation();

                // Settings are saved only after both checks pass, so a failed creation never
                // overwrites the stored folder or codes.
                SaveDialogSettings();
            }
        }

        private void SaveDialogSettings()
        {
            IFogUser user = m_configManager.CurrentUser;

            if (user == null)
            {
                return;
            }

            // Stores everything before the last separator of the full path;
            // "C:\Projects\Alpha_..." stores "C:\Projects", which LoadDialogSettings restores next
            // time.
            user.SetValue(DIALOG_TASK_NAME, MODEL_PATH_PROPERTY,
                txtFullPath.Text.Substring(0, txtFullPath.Text.LastIndexOf(Path.DirectorySeparatorChar)));
            user.SetValue(DIALOG_TASK_NAME, ENGINE_TYPE_PROPERTY, m_configManager.GetProjectTypeConfiguration(NewProjectParameters.ProjectType).Name);
            user.SetValue(DIALOG_TASK_NAME, ADD_TIME_STAMP_PROPERTY, chbAddTimeStamp.Checked);
            user.SetValue(DIALOG_TASK_NAME, PROJECT_SPATIAL_REFERENCE_CODE, NewProjectParameters.SpatialReferenceCode);
            user.SetValue(DIALOG_TASK_NAME, DISTANCE_SPATIAL_REFERENCE_CODE, NewProjectParameters.DistanceSpatialReferenceCode);
            user.SaveSettings();
        }
        #endregion
        #region Event handler functions
        /// <summary>
        /// Acts as the single validator: the timestamp checkbox, the folder picker and project type
        /// changes all call it directly, so the path, error icon and OK state are always recomputed
        /// together.
        /// </summary>
        void txtProjectName_TextChanged(object sender, EventArgs e)
        {
            UpdateModelFullPathEditBox();

            // A name that matches no engine name counts as typed by the user, and
            // ProjectTypeChanged then keeps it instead of clearing it.
            if (m_configManager.GetProjectTypeByEngineName(txtProjectName.Text) == ProjectTypes.Unknown)
            {
                // the use do not choice any project type
                // and project name is being changed by the user
                m_modelNameChangedByUser = true;
            }

            if (String.IsNullOrEmpty(txtProjectName.Text))
            {
                this.errorProvider1.SetError(txtProjectName, Resources.EMPTY_NAME_NOT_ALLOWED);
                m_isModelPathWrong = true;
            }
            else if (FOG.Common.FileSystemContext.Default.IsFileNameValid(txtProjectName.Text))
            {
                DirectoryInfo projectDir = null;
                try
                {
                    if (!String.IsNullOrEmpty(txtFullPath.Text))
                    {
                        projectDir = new DirectoryInfo(txtFullPath.Text);
                    }
                }
                catch (Exception) { }

                // txtFullPath was already rebuilt by UpdateModelFullPathEditBox above, so this
                // checks the exact target directory; if "C:\Projects\Alpha" already exists, the
                // name is flagged and OK is disabled.
                if (((projectDir != null) && projectDir.Exists) &&
                    (txtProjectName.TextLength > 0))
                {
                    this.errorProvider1.SetError(txtProjectName, Resources.PROJECT_PATH_EXISTS);
                    m_isModelPathWrong = true;
                }
                else
                {
                    this.errorProvider1.SetError(txtProjectName, string.Empty);
                    m_isModelPathWrong = false;
                }
            }
            else
            {
                m_isModelPathWrong = true;
                this.errorProvider1.SetError(txtProjectName, Resources.FILE_CONTAINS_INVALID_CHARACTERS);
            }

            // Called even though UpdateModelFullPathEditBox already did so, because
            // m_isModelPathWrong changes only after that call.
            UpdateOKButtonState();
        }

        /// <summary>
        /// Builds the target path from the folder and the name. Folder "C:\Projects", name "Alpha",
        /// timestamp on gives "C:\Projects\Alpha_yyyyMMddHHmmss"; with no folder it is
        /// "Alpha_yyyyMMddHHmmss".
        /// </summary>
        private void UpdateModelFullPathEditBox()
        {
            try
            {
                if (m_standaloneProjectDir != null)
                {
                    txtFullPath.Text = Path.Combine(m_standaloneProjectDir.FullName, txtProjectName.Text);
                }
                else
                {
                    if (txtProjectName.TextLength > 0)
                    {
                        txtFullPath.Text = txtProjectName.Text;
                    }
                    else
                    {
                        txtFullPath.Clear();
                    }
                }

                if (chbAddTimeStamp.Checked)
                {
                    // With an empty name and a folder set, a separator is added first so the
                    // suffix becomes its own entry: "C:\Projects\_yyyyMMddHHmmss" rather than
                    // "C:\Projects_yyyyMMddHHmmss".
                    if ((txtProjectName.TextLength == 0) && (txtFullPath.TextLength > 0))
                    {
                        txtFullPath.Text += Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);
                    }
                    // m_timeStamp is fixed when the dialog is created, so the suffix stays the
                    // same while the user types.
                    txtFullPath.Text += m_timeStamp.ToString("_yyyyMMddHHmmss");
                }
            }
            catch (Exception ex)
            {
                // On any exception during the rebuild the path is cleared; the later exists-check
                // in txtProjectName_TextChanged then finds no directory.
                Logger.Log.Error("UpdateModelFullPathEditBox(): error. Reason: " + ex.Message);
                txtFullPath.Clear();
            }

            UpdateOKButtonState();
        }

        /// <summary>
        /// A name the user has not edited is cleared, which fires TextChanged once the handler is
        /// subscribed; an edited name is kept and revalidated.
        /// </summary>
        private void ProjectTypeChanged(object sender, EventArgs e)
        {
            if (!m_modelNameChangedByUser)
            {
                txtProjectName.Text = string.Empty;
            }
            else
            {
                txtProjectName_TextChanged(this.txtProjectName, EventArgs.Empty);
            }

            // The distance default runs first so that the map default, which may copy itself to
            // distances, decides the final distance reference.
            InitDistanceSpatialReferenceByDefault();
            InitMapSpatialReferenceByDefault();
        }

        /// <summary>
        /// Toggling the suffix changes the target path, so the whole validation runs again.
        /// </summary>
        void chbAddTimeStamp_CheckedChanged(object sender, EventArgs e)
        {
            txtProjectName_TextChanged(this.txtProjectName, EventArgs.Empty);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The current map reference is passed as the picker's starting value; a null result leaves
        /// everything unchanged because SetMapSpatialReference ignores null.
        /// </summary>
        private void btnSelectMapCoordSys_Click(object sender, EventArgs e)
        {
            ISpatialReference mapSR = GeometryUtils.SelectSpatialReference(
                NewProjectParameters.SpatialReference, false, false, false, true, this.Handle.ToInt32());
            SetMapSpatialReference(mapSR);
        }

        /// <summary>
        /// A geographic choice is refused with a warning inside SetDistanceSpatialReference.
        /// </summary>
        private void btnSelectDistanceCoordSys_Click(object sender, EventArgs e)
        {
            ISpatialReference distanceSR = GeometryUtils.SelectSpatialReference(
                NewProjectParameters.DistanceSpatialReference, false, false, false, true, this.Handle.ToInt32());
            SetDistanceSpatialReference(distanceSR);
        }

        private void btnSelectCityPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = Resources.SELECT_NEW_PROJECT_FOLDER;
                folderBrowserDialog.ShowNewFolderButton = true;

                // Starts the browser at the folder part of the current path, for example
                // "C:\Projects" from "C:\Projects\Alpha"; if no backslash is found, or only one at
                // index 0, the whole text is tried, and a nonexistent folder is not preselected.
                int lastBackslash = txtFullPath.Text.LastIndexOf('\\');

                string initialPath = lastBackslash > 0
                    ? txtFullPath.Text.Substring(0, lastBackslash)
                    : txtFullPath.Text;

                if (System.IO.Directory.Exists(initialPath))
                {
                    folderBrowserDialog.SelectedPath = initialPath;
                }

                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The new folder is applied through the validator so that the path, the
                    // exists-check and the OK state all reflect it.
                    m_standaloneProjectDir = new DirectoryInfo(folderBrowserDialog.SelectedPath);
                    txtProjectName_TextChanged(this.txtProjectName, EventArgs.Empty);
                    if (txtFullPath.TextLength > 0)
                    {
                        txtProjectName.Select();
                        txtProjectName.Focus();
                    }
                }
            }
        }

        #endregion
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #region Private Fields
        private readonly FOG.Interfaces.IFogFileSystem m_fileSystem;
        private readonly FOG.Interfaces.IFogConfigurationManager m_configManager;
        /// <summary>
        /// Parent folder of the new project; null until one is restored from settings or picked,
        /// and OK stays disabled while it is null.
        /// </summary>
        private DirectoryInfo m_standaloneProjectDir = null;
        /// <summary>
        /// Set by txtProjectName_TextChanged for an empty or invalid name or an existing target
        /// directory; read by UpdateOKButtonState.
        /// </summary>
        private bool m_isModelPathWrong = false; // track if model path has a wrong value.
        private bool m_modelNameChangedByUser = false; // true if project name is changed by the user without changing the project type;
                                                       // In this case we cant't shange of the model name when player switch to the other project type.
        private DateTime m_timeStamp = DateTime.Now;
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProjectDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSelectCityPath = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblFullPath = new System.Windows.Forms.Label();
            this.txtFullPath = new System.Windows.Forms.TextBox();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.chbAddTimeStamp = new System.Windows.Forms.CheckBox();
            this.grbProject = new System.Windows.Forms.GroupBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.grbCoordinateSystems = new System.Windows.Forms.GroupBox();
            this.lblMapCoordinateSystem = new System.Windows.Forms.Label();
            this.txtMapCoordSys = new FOG.Common.FOGTextControl(this.components);
            this.btnSelectMapCoordSys = new System.Windows.Forms.Button();
            this.lblDistanceCoordinateSystem = new System.Windows.Forms.Label();
            this.txtDistanceCoordSys = new FOG.Common.FOGTextControl(this.components);
            this.btnSelectDistanceCoordSys = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.grbProject.SuspendLayout();
            this.grbCoordinateSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider1.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider1.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectCityPath
            // 
            resources.ApplyResources(this.btnSelectCityPath, "btnSelectCityPath");
            this.errorProvider1.SetError(this.btnSelectCityPath, resources.GetString("btnSelectCityPath.Error"));
            this.errorProvider1.SetIconAlignment(this.btnSelectCityPath, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSelectCityPath.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnSelectCityPath, ((int)(resources.GetObject("btnSelectCityPath.IconPadding"))));
            this.btnSelectCityPath.ImageList = this.imageList1;
            this.btnSelectCityPath.Name = "btnSelectCityPath";
            this.btnSelectCityPath.Click += new System.EventHandler(this.btnSelectCityPath_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder_add.png");
            this.imageList1.Images.SetKeyName(1, "folder_explore.png");
            this.imageList1.Images.SetKeyName(2, "folder.png");
            this.imageList1.Images.SetKeyName(3, "plus.png");
            this.imageList1.Images.SetKeyName(4, "globe.png");
            this.imageList1.Images.SetKeyName(5, "plus.bmp");
            this.imageList1.Images.SetKeyName(6, "Folder_1.png");
            // 
            // lblFullPath
            // 
            resources.ApplyResources(this.lblFullPath, "lblFullPath");
            this.errorProvider1.SetError(this.lblFullPath, resources.GetString("lblFullPath.Error"));
            this.errorProvider1.SetIconAlignment(this.lblFullPath, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFullPath.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblFullPath, ((int)(resources.GetObject("lblFullPath.IconPadding"))));
            this.lblFullPath.Name = "lblFullPath";
            // 
            // txtFullPath
            // 
            resources.ApplyResources(this.txtFullPath, "txtFullPath");
            this.errorProvider1.SetError(this.txtFullPath, resources.GetString("txtFullPath.Error"));
            this.errorProvider1.SetIconAlignment(this.txtFullPath, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtFullPath.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtFullPath, ((int)(resources.GetObject("txtFullPath.IconPadding"))));
            this.txtFullPath.Name = "txtFullPath";
            this.txtFullPath.ReadOnly = true;
            // 
            // txtProjectName
            // 
            resources.ApplyResources(this.txtProjectName, "txtProjectName");
            this.errorProvider1.SetError(this.txtProjectName, resources.GetString("txtProjectName.Error"));
            this.errorProvider1.SetIconAlignment(this.txtProjectName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtProjectName.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtProjectName, ((int)(resources.GetObject("txtProjectName.IconPadding"))));
            this.txtProjectName.Name = "txtProjectName";
            // 
            // chbAddTimeStamp
            // 
            resources.ApplyResources(this.chbAddTimeStamp, "chbAddTimeStamp");
            this.chbAddTimeStamp.Checked = true;
            this.chbAddTimeStamp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider1.SetError(this.chbAddTimeStamp, resources.GetString("chbAddTimeStamp.Error"));
            this.errorProvider1.SetIconAlignment(this.chbAddTimeStamp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbAddTimeStamp.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.chbAddTimeStamp, ((int)(resources.GetObject("chbAddTimeStamp.IconPadding"))));
            this.chbAddTimeStamp.Name = "chbAddTimeStamp";
            this.chbAddTimeStamp.UseVisualStyleBackColor = true;
            // 
            // grbProject
            // 
            resources.ApplyResources(this.grbProject, "grbProject");
            this.grbProject.Controls.Add(this.lblProjectName);
            this.grbProject.Controls.Add(this.txtProjectName);
            this.grbProject.Controls.Add(this.btnSelectCityPath);
            this.grbProject.Controls.Add(this.chbAddTimeStamp);
            this.grbProject.Controls.Add(this.lblFullPath);
            this.grbProject.Controls.Add(this.txtFullPath);
            this.errorProvider1.SetError(this.grbProject, resources.GetString("grbProject.Error"));
            this.errorProvider1.SetIconAlignment(this.grbProject, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grbProject.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grbProject, ((int)(resources.GetObject("grbProject.IconPadding"))));
            this.grbProject.Name = "grbProject";
            this.grbProject.TabStop = false;
            // 
            // lblProjectName
            // 
            resources.ApplyResources(this.lblProjectName, "lblProjectName");
            this.errorProvider1.SetError(this.lblProjectName, resources.GetString("lblProjectName.Error"));
            this.errorProvider1.SetIconAlignment(this.lblProjectName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProjectName.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblProjectName, ((int)(resources.GetObject("lblProjectName.IconPadding"))));
            this.lblProjectName.Name = "lblProjectName";
            // 
            // grbCoordinateSystems
            // 
            resources.ApplyResources(this.grbCoordinateSystems, "grbCoordinateSystems");
            this.grbCoordinateSystems.Controls.Add(this.lblMapCoordinateSystem);
            this.grbCoordinateSystems.Controls.Add(this.txtMapCoordSys);
            this.grbCoordinateSystems.Controls.Add(this.btnSelectMapCoordSys);
            this.grbCoordinateSystems.Controls.Add(this.lblDistanceCoordinateSystem);
            this.grbCoordinateSystems.Controls.Add(this.txtDistanceCoordSys);
            this.grbCoordinateSystems.Controls.Add(this.btnSelectDistanceCoordSys);
            this.errorProvider1.SetError(this.grbCoordinateSystems, resources.GetString("grbCoordinateSystems.Error"));
            this.errorProvider1.SetIconAlignment(this.grbCoordinateSystems, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grbCoordinateSystems.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grbCoordinateSystems, ((int)(resources.GetObject("grbCoordinateSystems.IconPadding"))));
            this.grbCoordinateSystems.Name = "grbCoordinateSystems";
            this.grbCoordinateSystems.TabStop = false;
            // 
            // lblMapCoordinateSystem
            // 
            resources.ApplyResources(this.lblMapCoordinateSystem, "lblMapCoordinateSystem");
            this.errorProvider1.SetError(this.lblMapCoordinateSystem, resources.GetString("lblMapCoordinateSystem.Error"));
            this.errorProvider1.SetIconAlignment(this.lblMapCoordinateSystem, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMapCoordinateSystem.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblMapCoordinateSystem, ((int)(resources.GetObject("lblMapCoordinateSystem.IconPadding"))));
            this.lblMapCoordinateSystem.Name = "lblMapCoordinateSystem";
            // 
            // txtMapCoordSys
            // 
            resources.ApplyResources(this.txtMapCoordSys, "txtMapCoordSys");
            this.txtMapCoordSys.Editable = false;
            this.errorProvider1.SetError(this.txtMapCoordSys, resources.GetString("txtMapCoordSys.Error"));
            this.errorProvider1.SetIconAlignment(this.txtMapCoordSys, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtMapCoordSys.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtMapCoordSys, ((int)(resources.GetObject("txtMapCoordSys.IconPadding"))));
            ((System.Windows.Forms.Control)this.txtMapCoordSys).Name = "txtMapCoordSys";
            ((System.Windows.Forms.TextBoxBase)this.txtMapCoordSys).ReadOnly = true;
            this.txtMapCoordSys.Value = "";
            // 
            // btnSelectMapCoordSys
            // 
            resources.ApplyResources(this.btnSelectMapCoordSys, "btnSelectMapCoordSys");
            this.errorProvider1.SetError(this.btnSelectMapCoordSys, resources.GetString("btnSelectMapCoordSys.Error"));
            this.errorProvider1.SetIconAlignment(this.btnSelectMapCoordSys, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSelectMapCoordSys.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnSelectMapCoordSys, ((int)(resources.GetObject("btnSelectMapCoordSys.IconPadding"))));
            this.btnSelectMapCoordSys.ImageList = this.imageList1;
            this.btnSelectMapCoordSys.Name = "btnSelectMapCoordSys";
            this.btnSelectMapCoordSys.Click += new System.EventHandler(this.btnSelectMapCoordSys_Click);
            // 
            // lblDistanceCoordinateSystem
            // 
            resources.ApplyResources(this.lblDistanceCoordinateSystem, "lblDistanceCoordinateSystem");
            this.errorProvider1.SetError(this.lblDistanceCoordinateSystem, resources.GetString("lblDistanceCoordinateSystem.Error"));
            this.errorProvider1.SetIconAlignment(this.lblDistanceCoordinateSystem, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDistanceCoordinateSystem.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblDistanceCoordinateSystem, ((int)(resources.GetObject("lblDistanceCoordinateSystem.IconPadding"))));
            this.lblDistanceCoordinateSystem.Name = "lblDistanceCoordinateSystem";
            // 
            // txtDistanceCoordSys
            // 
            resources.ApplyResources(this.txtDistanceCoordSys, "txtDistanceCoordSys");
            this.txtDistanceCoordSys.Editable = false;
            this.errorProvider1.SetError(this.txtDistanceCoordSys, resources.GetString("txtDistanceCoordSys.Error"));
            this.errorProvider1.SetIconAlignment(this.txtDistanceCoordSys, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDistanceCoordSys.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtDistanceCoordSys, ((int)(resources.GetObject("txtDistanceCoordSys.IconPadding"))));
            ((System.Windows.Forms.Control)this.txtDistanceCoordSys).Name = "txtDistanceCoordSys";
            ((System.Windows.Forms.TextBoxBase)this.txtDistanceCoordSys).ReadOnly = true;
            this.txtDistanceCoordSys.Value = "";
            // 
            // btnSelectDistanceCoordSys
            // 
            resources.ApplyResources(this.btnSelectDistanceCoordSys, "btnSelectDistanceCoordSys");
            this.errorProvider1.SetError(this.btnSelectDistanceCoordSys, resources.GetString("btnSelectDistanceCoordSys.Error"));
            this.errorProvider1.SetIconAlignment(this.btnSelectDistanceCoordSys, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSelectDistanceCoordSys.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnSelectDistanceCoordSys, ((int)(resources.GetObject("btnSelectDistanceCoordSys.IconPadding"))));
            this.btnSelectDistanceCoordSys.ImageList = this.imageList1;
            this.btnSelectDistanceCoordSys.Name = "btnSelectDistanceCoordSys";
            this.btnSelectDistanceCoordSys.Click += new System.EventHandler(this.btnSelectDistanceCoordSys_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.errorProvider1.SetError(this.btnHelp, resources.GetString("btnHelp.Error"));
            this.errorProvider1.SetIconAlignment(this.btnHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHelp.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnHelp, ((int)(resources.GetObject("btnHelp.IconPadding"))));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // NewProjectDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grbProject);
            this.Controls.Add(this.grbCoordinateSystems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewProjectDialog";
            this.grbProject.ResumeLayout(false);
            this.grbProject.PerformLayout();
            this.grbCoordinateSystems.ResumeLayout(false);
            this.grbCoordinateSystems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private Button btnOK;
        private Button btnCancel;
        private CheckBox chbAddTimeStamp;
        private GroupBox grbProject;
        private GroupBox grbCoordinateSystems;
        private Button btnSelectMapCoordSys;
        private FOGTextControl txtMapCoordSys;
        private Button btnSelectCityPath;
        private Label lblFullPath;
        /// <summary>
        /// Read-only: its text is only ever derived by UpdateModelFullPathEditBox, and OnClosed and
        /// SaveDialogSettings read it as the target path.
        /// </summary>
        private TextBox txtFullPath;
        private TextBox txtProjectName;
        private Button btnSelectDistanceCoordSys;
        private FOGTextControl txtDistanceCoordSys;
        private Label lblMapCoordinateSystem;
        private Label lblDistanceCoordinateSystem;
        private Label lblProjectName;
        private ErrorProvider errorProvider1;
        private ImageList imageList1;
        private Button btnHelp;

        #endregion
    }
}
