/*
 * A WinForms dialog shows hydraulic element groups (ctrlGroups) beside collections of those groups
 * (ctrlMetaGroups), and saves both parameter sets on OK or Apply. Extension must be set before the
 * form loads. The caller then calls Initialize, which attaches the mediators, creates Context,
 * loads both parameter sets and hands them to the two controls, and then StartProcessingEvents.
 * Events are relayed between the controls: picking a collection selects its groups in the list or
 * on the map, and renamed or deleted groups update the collection assignments. The collections box
 * can collapse to a narrow strip, and the dialog width is recomputed from both controls each time
 * the layout changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Dialog for managing hydraulic elements groups.
    /// </summary>
    internal class He7GroupsDialog : StandardApplicationDialog
    {
        #region State and helper objects

        /// <summary>
        /// Gets btnCancel in the constructor and the project repository in AttachToProject, and is
        /// disposed in OnFormClosed.
        /// </summary>
        private readonly CancelOnProjectChangedMediator m_cancelOnProjectChangeMediator =
            new CancelOnProjectChangedMediator();

        /// <summary>
        /// Holds the OK and Apply buttons; AttachToProject gives it the editor events and sets
        /// their starting enabled state.
        /// </summary>
        private readonly EditModeOnlyControlsMediator m_editModeOnlyButtonMediator =
            new EditModeOnlyControlsMediator();


        /// <summary>
        /// True while the collections box is collapsed to a strip; toggled by its button, read from
        /// user settings on load and written back on close.
        /// </summary>
        private bool m_metaGroupsControlMinimized;

        /// <summary>
        /// Expanded width of the collections box, taken right after InitializeComponent; also the
        /// reference for how far ctrlGroups shifts left.
        /// </summary>
        private readonly int m_metaGroupControlOriginalWidth;
        /// <summary>
        /// Fixed horizontal margin added to the two control widths when the dialog width is
        /// computed.
        /// </summary>
        private readonly int m_originalPadding;
        /// <summary>
        /// Designer position of ctrlGroups, restored whenever both panels are expanded.
        /// </summary>
        private readonly Point m_originalGroupControlLocation;

        /// <summary>
        /// Key for the collapsed state in the user's minimized-control settings.
        /// </summary>
        private const string META_GROUPS_MINIMIZED_TASK = "Group collections";

        #endregion

        #region WinForms generated code

        /// <summary>
        /// Designed height, used by MinimumSize so the form cannot be shortened below it.
        /// </summary>
        private readonly int m_initialHeight;
        /// <summary>
        /// Non-null only while a call into ctrlMetaGroups runs, so that OnGroupsSelected keeps the
        /// group list's current selection instead of replacing it.
        /// </summary>
        private string[] m_rememberSelectedGroupNames;
        private IContainer components;
        protected Button btnHelp;
        private ToolTip toolTip;
        private Button btnOk;
        private Button btnCancel;
        private He7GroupParametersControl ctrlGroups;
        private He7MetaGroupParameterControl ctrlMetaGroups;
        private Button btnAddGroups;
        private GroupBox gbGroupCollections;
        private Button btnMinimizeMaximizeGroupCollections;
        private FogOrientedTextLabel rotatedMetaGroupLabel;
        private ComboBox cmbSelectionMode;
        private Label label1;
        private Button btnApply;
        private CheckBox chkSelectionInvers;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(He7GroupsDialog));
            btnOk = new Button();
            btnCancel = new Button();
            btnHelp = new Button();
            toolTip = new ToolTip(components);
            btnMinimizeMaximizeGroupCollections = new Button();
            btnAddGroups = new Button();
            gbGroupCollections = new GroupBox();
            rotatedMetaGroupLabel = new FogOrientedTextLabel();
            ctrlMetaGroups = new He7MetaGroupParameterControl();
            cmbSelectionMode = new ComboBox();
            label1 = new Label();
            btnApply = new Button();
            chkSelectionInvers = new CheckBox();
            ctrlGroups = new He7GroupParametersControl();
            gbGroupCollections.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // btnMinimizeMaximizeGroupCollections
            // 
            resources.ApplyResources(btnMinimizeMaximizeGroupCollections, "btnMinimizeMaximizeGroupCollections");
            btnMinimizeMaximizeGroupCollections.Name = "btnMinimizeMaximizeGroupCollections";
            toolTip.SetToolTip(btnMinimizeMaximizeGroupCollections, resources.GetString("btnMinimizeMaximizeGroupCollections.ToolTip"));
            btnMinimizeMaximizeGroupCollections.UseVisualStyleBackColor = true;
            btnMinimizeMaximizeGroupCollections.Click += btnMinimizeMaximizeGroupItems_Click;
            // 
            // btnAddGroups
            // 
            resources.ApplyResources(btnAddGroups, "btnAddGroups");
            btnAddGroups.Name = "btnAddGroups";
            toolTip.SetToolTip(btnAddGroups, resources.GetString("btnAddGroups.ToolTip"));
            btnAddGroups.UseVisualStyleBackColor = true;
            btnAddGroups.Click += btnAddGroups_Click;
            // 
            // gbGroupCollections
            // 
            gbGroupCollections.Controls.Add(rotatedMetaGroupLabel);
            gbGroupCollections.Controls.Add(btnMinimizeMaximizeGroupCollections);
            gbGroupCollections.Controls.Add(ctrlMetaGroups);
            gbGroupCollections.Controls.Add(btnAddGroups);
            resources.ApplyResources(gbGroupCollections, "gbGroupCollections");
            gbGroupCollections.Name = "gbGroupCollections";
            gbGroupCollections.TabStop = false;
            // 
            // rotatedMetaGroupLabel
            // 
            resources.ApplyResources(rotatedMetaGroupLabel, "rotatedMetaGroupLabel");
            rotatedMetaGroupLabel.Name = "rotatedMetaGroupLabel";
            rotatedMetaGroupLabel.RotationAngle = 90d;
            rotatedMetaGroupLabel.TextDirection = FOG.Common.Controls.Direction.Clockwise;
            rotatedMetaGroupLabel.TextOrientation = FOG.Common.Controls.Orientation.Rotate;
            // 
            // ctrlMetaGroups
            // 
            ctrlMetaGroups.Extension = null;
            resources.ApplyResources(ctrlMetaGroups, "ctrlMetaGroups");
            ctrlMetaGroups.Name = "ctrlMetaGroups";
            // 
            // cmbSelectionMode
            // 
            resources.ApplyResources(cmbSelectionMode, "cmbSelectionMode");
            cmbSelectionMode.FormattingEnabled = true;
            cmbSelectionMode.Name = "cmbSelectionMode";
            cmbSelectionMode.SelectedIndexChanged += cmbSelectionMode_SelectedIndexChanged;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.DialogResult = DialogResult.OK;
            btnApply.Name = "btnApply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // chkSelectionInvers
            // 
            resources.ApplyResources(chkSelectionInvers, "chkSelectionInvers");
            chkSelectionInvers.Name = "chkSelectionInvers";
            chkSelectionInvers.UseVisualStyleBackColor = true;
            chkSelectionInvers.CheckedChanged += chkSelectionInvers_CheckedChanged;
            // 
            // ctrlGroups
            // 
            ctrlGroups.Extension = null;
            resources.ApplyResources(ctrlGroups, "ctrlGroups");
            ctrlGroups.Name = "ctrlGroups";
            ctrlGroups.SelectInversely = false;
            ctrlGroups.SelectionMode = esriSelectionResultEnum.esriSelectionResultNew;
            // 
            // He7GroupsDialog
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(chkSelectionInvers);
            Controls.Add(btnApply);
            Controls.Add(label1);
            Controls.Add(cmbSelectionMode);
            Controls.Add(gbGroupCollections);
            Controls.Add(ctrlGroups);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(btnHelp);
            Name = "He7GroupsDialog";
            Load += He7GroupsDialog_Load;
            gbGroupCollections.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer sizes are captured before any layout code changes them.
        /// </summary>
        public He7GroupsDialog()
        {
            InitializeComponent();

            m_initialHeight = Size.Height;

            m_cancelOnProjectChangeMediator.CancelButton = btnCancel;
            m_editModeOnlyButtonMediator.AddButton(btnOk);
            m_editModeOnlyButtonMediator.AddButton(btnApply);

            DialogHelpCode = FogHelpCodes.Unknown;

            m_metaGroupsControlMinimized = false;

            m_metaGroupControlOriginalWidth = gbGroupCollections.Width;
            // Example: a 300-pixel collections box and a 500-pixel group control give an
            // 845-pixel-wide dialog.
            m_originalPadding = 45;

            Width = gbGroupCollections.Width + ctrlGroups.Width + m_originalPadding;

            m_originalGroupControlLocation = ctrlGroups.Location;
        }

        /// <summary>
        /// A width of 0 leaves the width free; only the height has a floor.
        /// </summary>
        public override Size MinimumSize => new Size(0, m_initialHeight);

        #region Initialization

        /// <summary>
        /// ctrlGroups loads its own collapsed state before the dialog loads its state, because
        /// UpdateMetagrouWidthAndContentVisibility reads ctrlGroups.GroupItemsMinimized.
        /// base.OnLoad raises Load, so He7GroupsDialog_Load sizes the collections box first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ctrlMetaGroups.GroupsSelected += OnGroupsSelected;
            ctrlMetaGroups.GroupsSelectedForMapSelection += OnGroupsSelectedForMapSelection;

            ctrlGroups.GroupItemChanged += OnGroupItemSelectionChanged;
            ctrlGroups.GroupItemRenamed += OnGroupItemRenamed;
            ctrlGroups.GroupItemDeleted += OnGroupItemDeleted;
            ctrlGroups.SizeChanged += OnGroupControlSizeChanged;
            ctrlGroups.LoadMinimizedSettings();

            LoadMinimizedSettings();
        }

        /// <summary>
        /// Unhooks the handlers that OnLoad attached to the two child controls.
        /// </summary>
        ~He7GroupsDialog()
        {
            ctrlMetaGroups.GroupsSelected -= OnGroupsSelected;
            ctrlMetaGroups.GroupsSelectedForMapSelection -= OnGroupsSelectedForMapSelection;
            ctrlGroups.GroupItemChanged -= OnGroupItemSelectionChanged;
            ctrlGroups.GroupItemRenamed -= OnGroupItemRenamed;
            ctrlGroups.GroupItemDeleted -= OnGroupItemDeleted;
            ctrlGroups.SizeChanged -= OnGroupControlSizeChanged;
        }

        /// <summary>
        /// Supplies the project repository, editor, application and user configuration; both OnLoad
        /// and Initialize read it.
        /// </summary>
        public IBelnoTra Extension { get; set; }

        private He7GroupParameterSet GroupParameterSet { get; set; }

        private He7MetaGroupParameterSet MetaGroupParameterSet { get; set; }

        private ApplicationContext Context { get; set; }

        /// <summary>
        /// AttachToProject must come first because it creates Context, which
        /// FillSelectionModeCombobox and the following line read. Both parameter sets are built
        /// from the current project structure and loaded before the controls receive them.
        /// </summary>
        public void Initialize()
        {
            AttachToProject(Extension);

            FillSelectionModeCombobox();
            // Starts with the application's current selection combination method, not inverted.
            ctrlGroups.SelectionMode = Context.MxApplication.SelectionEnvironment.CombinationMethod;
            ctrlGroups.SelectInversely = false;

            GroupParameterSet = new He7GroupParameterSet();
            GroupParameterSet.Initialize(Extension.ProjectRepository.CurrentProject.Structure);
            GroupParameterSet.Load();

            MetaGroupParameterSet = new He7MetaGroupParameterSet();
            MetaGroupParameterSet.Initialize(Extension.ProjectRepository.CurrentProject.Structure);
            MetaGroupParameterSet.Load();

            ctrlGroups.Extension = Extension;
            ctrlGroups.Initialize(GroupParameterSet);

            ctrlMetaGroups.Extension = Extension;
            ctrlMetaGroups.Initialize(MetaGroupParameterSet);
        }

        /// <summary>
        /// ctrlMetaGroups starts listening only when the caller calls this, separately from
        /// Initialize.
        /// </summary>
        public void StartProcessingEvents()
        {
            ctrlMetaGroups.StartEventListening();
        }

        /// <summary>
        /// OK and Apply start enabled only if the current project's workspace is already in edit
        /// state.
        /// </summary>
        private void AttachToProject(IBelnoTra extension)
        {
            m_cancelOnProjectChangeMediator.Initialialize(extension.ProjectRepository);

            m_editModeOnlyButtonMediator.Initialize(extension.Editor.EditorEvents);
            Context = new ApplicationContext(extension.Application);
            m_editModeOnlyButtonMediator.SetEnabledState(
                Context.IsWorkspaceInEditState(
                    extension.ProjectRepository.CurrentProject.Structure.Workspace));
        }

        /// <summary>
        /// All steps run inside the try, so a failure while closing is shown as an error message.
        /// Both collapsed states are stored before the user settings are written.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                base.OnFormClosed(e);

                m_cancelOnProjectChangeMediator.Dispose();
                m_editModeOnlyButtonMediator.Dispose();

                // A modeless dialog hands focus back to the application window.
                if (!Modal)
                {
                    Context.ActivateApplicationWindow();
                }

                ctrlGroups.SaveMinimizedSettings();
                SaveMinimizedSettings();
                Extension.ConfigurationManager.CurrentUser.SaveSettings();
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
        #endregion

        #region Dialog Control Event Listeners
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ApplyChanges();
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Groups are saved before collections, under a wait cursor.
        /// </summary>
        private void ApplyChanges()
        {
            using (new WaitCursorHelper().Start(false))
            {
                GroupParameterSet.Save();
                MetaGroupParameterSet.Save();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The selected group names are remembered around AddGroups, so any GroupsSelected raised
        /// during the add still keeps them selected. Validation failures appear as warnings, other
        /// errors as unknown-error messages.
        /// </summary>
        private void btnAddGroups_Click(object sender, EventArgs e)
        {
            try
            {
                var selectedGroups = ctrlGroups.SelectedGroups;
                m_rememberSelectedGroupNames = selectedGroups.ToArray();
                ctrlMetaGroups.AddGroups(selectedGroups);
                m_rememberSelectedGroupNames = null;
            }
            catch (FogValidationException exception)
            {
                CommonUtils.ShowWarningMessage(this, exception.Message);
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Selects in the list the event's groups plus any remembered names, without duplicates.
        /// Example: the event brings A,B and B,C are remembered, so A,B,C are selected. Other event
        /// types and null group lists are ignored.
        /// </summary>
        private void OnGroupsSelected(object sender, EventArgs e)
        {
            try
            {

                if (!(e is He7MetaGroupParameterControl.GroupSelectionEventArgs selectionArgs)
                    || selectionArgs.Groups == null)
                {
                    return;
                }


                var groups = selectionArgs.Groups.ToList();
                if (m_rememberSelectedGroupNames != null)
                {
                    foreach (var name in m_rememberSelectedGroupNames)
                    {
                        if (!groups.Contains(name))
                        {
                            groups.Add(name);
                        }
                    }
                }

                ctrlGroups.SelectGroup(groups.ToArray());
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// A HashSet drops duplicate names. The groups are then selected on the map using the
        /// combo's combination method and the inverse checkbox.
        /// </summary>
        private void OnGroupsSelectedForMapSelection(object sender, EventArgs e)
        {
            try
            {
                if (!(e is He7MetaGroupParameterControl.GroupSelectionEventArgs selectionArgs)
                    || selectionArgs.Groups == null)
                {
                    return;
                }

                var groups = new HashSet<string>();
                foreach (var name in selectionArgs.Groups)
                {
                    groups.Add(name);
                }

                ctrlGroups.SelectGroupsInMap(groups, ((SelectionMode)cmbSelectionMode.SelectedItem).Value, chkSelectionInvers.Checked);
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Keeps the current list selection if ctrlMetaGroups raises GroupsSelected while it clears
        /// a collection selection that differs from the changed group.
        /// </summary>
        private void OnGroupItemSelectionChanged(object sender, He7GroupParametersControl.GroupItemChangeEventArgs e)
        {
            m_rememberSelectedGroupNames = ctrlGroups.SelectedGroups.ToArray();
            ctrlMetaGroups.ClearGroupSelectionIfNotEqualToGroup(e.GroupName);
            m_rememberSelectedGroupNames = null;
        }

        /// <summary>
        /// Keeps collection assignments in step with renamed group names.
        /// </summary>
        private void OnGroupItemRenamed(object sender, RenameDatasetItemEventArgs e)
        {
            ctrlMetaGroups.RenameGroupAssignments(e.OldName, e.NewName);
        }

        /// <summary>
        /// Removes the deleted groups from the collection assignments.
        /// </summary>
        private void OnGroupItemDeleted(object sender, DeleteDatasetItemsEventArgs e)
        {
            ctrlMetaGroups.DeleteGroupAssignmentsForGroups(e.NamesOfDeletedItems);
        }

        /// <summary>
        /// Re-lays out the dialog whenever the group control changes size.
        /// </summary>
        private void OnGroupControlSizeChanged(object sender, EventArgs e)
        {
            UpdateMetagrouWidthAndContentVisibility();
        }

        private void btnMinimizeMaximizeGroupItems_Click(object sender, EventArgs e)
        {
            m_metaGroupsControlMinimized = !m_metaGroupsControlMinimized;

            UpdateMetagrouWidthAndContentVisibility();
        }

        /// <summary>
        /// Width is 30 when collapsed; otherwise it is the original width, less the Add button
        /// width if the group list is collapsed. ctrlGroups shifts left by the width given up.
        /// Example: original 300, collapsed, gives width 30 and shifts ctrlGroups left by 270 and
        /// the dialog narrows by the same amount.
        /// </summary>
        private void UpdateMetagrouWidthAndContentVisibility()
        {
            // Adding groups needs both panels expanded.
            btnAddGroups.Visible = !m_metaGroupsControlMinimized && !ctrlGroups.GroupItemsMinimized;

            var width = m_metaGroupsControlMinimized ? 30 : m_metaGroupControlOriginalWidth;
            if (!btnAddGroups.Visible && !m_metaGroupsControlMinimized)
            {
                width -= btnAddGroups.Width;
            }

            bool childrenVisible = !m_metaGroupsControlMinimized;

            // The toggle button, the Add button and the rotated label are excluded because their
            // visibility is set separately.
            foreach (Control child in gbGroupCollections.Controls.Cast<Control>().Where(child => child != btnMinimizeMaximizeGroupCollections 
                                                                                               && child != btnAddGroups
                                                                                               && child != rotatedMetaGroupLabel))
            {
                child.Visible = childrenVisible;
            }


            // The rotated caption appears only in the collapsed strip.
            rotatedMetaGroupLabel.Visible = m_metaGroupsControlMinimized;
            gbGroupCollections.Width = width;

            // If only the group list is collapsed, the shift equals the Add button width that was
            // removed from the box.
            ctrlGroups.Location = m_metaGroupsControlMinimized || ctrlGroups.GroupItemsMinimized ?
                new Point(m_originalGroupControlLocation.X - (m_metaGroupControlOriginalWidth - gbGroupCollections.Width), m_originalGroupControlLocation.Y) :
                m_originalGroupControlLocation;

            Width = gbGroupCollections.Width + ctrlGroups.Width + m_originalPadding;

        }

        private void SaveMinimizedSettings()
        {
            Extension.ConfigurationManager.CurrentUser.MinimizedControlStates.SetControlMinimized(META_GROUPS_MINIMIZED_TASK, m_metaGroupsControlMinimized);
        }

        /// <summary>
        /// Reapplies the layout so the restored state takes effect immediately.
        /// </summary>
        private void LoadMinimizedSettings()
        {
            m_metaGroupsControlMinimized = Extension.ConfigurationManager.CurrentUser.MinimizedControlStates.IsMinimized(META_GROUPS_MINIMIZED_TASK);
            UpdateMetagrouWidthAndContentVisibility();
        }

        /// <summary>
        /// Items are in fixed order New, Add, Subtract, And. The switch maps the application's
        /// current combination method to that index, and any other value falls back to New.
        /// </summary>
        private void FillSelectionModeCombobox()
        {
            var selectionModes = new List<SelectionMode>()
            {
                new SelectionMode()
                {
                    DisplayName = Resources.SELECTION_MODE_NEW,
                    Value = esriSelectionResultEnum.esriSelectionResultNew
                },
                new SelectionMode()
                {
                    DisplayName = Resources.SELECTION_MODE_ADD,
                    Value = esriSelectionResultEnum.esriSelectionResultAdd
                },
                new SelectionMode()
                {
                    DisplayName = Resources.SELECTION_MODE_SUBTRACT,
                    Value = esriSelectionResultEnum.esriSelectionResultSubtract
                },
                new SelectionMode()
                {
                    DisplayName = Resources.SELECTION_MODE_AND,
                    Value = esriSelectionResultEnum.esriSelectionResultAnd
                }
            };

            cmbSelectionMode.DataSource = selectionModes;
            cmbSelectionMode.DisplayMember = nameof(SelectionMode.DisplayName);
            cmbSelectionMode.ValueMember = nameof(SelectionMode.Value);

            switch (Context.MxApplication.SelectionEnvironment.CombinationMethod)
            {
                case esriSelectionResultEnum.esriSelectionResultNew:
                {
                    cmbSelectionMode.SelectedIndex = 0;
                    break;
                }
                case esriSelectionResultEnum.esriSelectionResultAdd:
                {
                    cmbSelectionMode.SelectedIndex = 1;
                    break;
                }
                case esriSelectionResultEnum.esriSelectionResultSubtract:
                {
                    cmbSelectionMode.SelectedIndex = 2;
                    break;
                }
                case esriSelectionResultEnum.esriSelectionResultAnd:
                {
                    cmbSelectionMode.SelectedIndex = 3;
                    break;
                }
                default:
                {
                    cmbSelectionMode.SelectedIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// ctrlGroups gets the chosen mode; OnGroupsSelectedForMapSelection also reads the combo
        /// again when it selects on the map.
        /// </summary>
        private void cmbSelectionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctrlGroups.SelectionMode = ((SelectionMode) cmbSelectionMode.SelectedItem).Value;
        }

        private void chkSelectionInvers_CheckedChanged(object sender, EventArgs e)
        {
            ctrlGroups.SelectInversely = chkSelectionInvers.Checked;
        }

        /// <summary>
        /// Fits the box around ctrlMetaGroups with 25 pixels of extra height and 64 of extra width.
        /// </summary>
        private void He7GroupsDialog_Load(object sender, EventArgs e)
        {
            gbGroupCollections.Height = ctrlMetaGroups.Height + 25;
            gbGroupCollections.Width = ctrlMetaGroups.Width + 64;

        }

        #endregion

        /// <summary>
        /// Combo item pairing a localized caption with a combination method; DisplayMember and
        /// ValueMember refer to these properties by name.
        /// </summary>
        private class SelectionMode
        {
            public string DisplayName { get; set; }
            public esriSelectionResultEnum Value { get; set; }
        }

    }
}
