/*
 * A Windows Forms dialog for manual assignment that wires four helpers to its controls and passes
 * button presses out through delegate properties the caller sets. When the feature selection
 * changes, the dialog first presses Clear and then reloads the type combo with that feature's
 * strategies. The tree helper shows the assignment groups, and its edits toggle the Assign button.
 * The warning helper writes to the read-only text box. Closing the form drops every helper, so
 * Assignments and CurrentAssignmentStrategy can only be used while it is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Ui
{
    internal class FogManualAssignmentDialog : StandardApplicationDialog
    {
        private IWarningReportingStrategy m_warningStrategy;
        private AssignmentTreeViewStrategy m_assignmentTreeStrategy;
        private AssignmentSourceStrategy m_assignmentSourceStrategy;
        private AssignmentTargetStrategy m_assignmentTargetStrategy;

        public FogManualAssignmentDialog(IManualAssignmentSourceComponentCollection assignmentGroups)
        {
            InitializeComponent();

            // make sure to always hook this event
            btnAssign.Click += new EventHandler(Assign_Click);
            btnClear.Click += new EventHandler(Clear_Click);

            // This helper is built before the source helper because source selection changes call
            // into it.
            m_assignmentTargetStrategy = new AssignmentTargetStrategy()
                                         {
                                             Selector = cmbType
                                         };

            m_assignmentSourceStrategy = new AssignmentSourceStrategy()
                                         {
                                             Selector = cmbFeature
                                         };
            // The feature combo is hooked now, so selection changes caused by binding Assignments
            // also reach OnCurrentAssignmentSourceChanged.
            m_assignmentSourceStrategy.Initialize();
            m_assignmentSourceStrategy.CurrentChanged += OnCurrentAssignmentSourceChanged;

            m_warningStrategy = new WarningReportingStrategy()
                                {
                                    WarningTextBox = txtWarnings
                                };

            // make sure to create these objects before the tree strategy object
            // as it uses these objects via the delegates.
            m_assignmentTreeStrategy = new AssignmentTreeViewStrategy()
                                       {
                                           AssignmentGroupCollection = assignmentGroups,
                                           Tree = trvAssignments,
                                           WarningStrategy = m_warningStrategy
                                       };
            // Assign is enabled only while the tree helper reports a non-empty tree.
            m_assignmentTreeStrategy.TreeViewModified += (sender, args) => btnAssign.Enabled = !m_assignmentTreeStrategy.IsEmpty;
            DialogHelpCode = FogHelpCodes.ManualAssignmentDialog;
            m_warningStrategy.ResetWarningControl();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // NodeClick is copied into the tree helper here, so it must be set before the form
            // loads; changing it afterwards does not reach the tree.
            m_assignmentTreeStrategy.NodeClick = NodeClick;
            m_assignmentTreeStrategy.Initialize();
        }

        public void UpdateAllWarnings()
        {
            m_assignmentTreeStrategy.UpdateAllWarnings();
        }

        /// <summary>
        /// Invoked when the Assign button is clicked.
        /// </summary>
        public MethodInvoker AssignClick { get; set; }

        /// <summary>
        /// Invoked when the Clear button is clicked.
        /// </summary>
        public MethodInvoker ClearClick { get; set; }

        /// <summary>
        /// Invoked from OnFormClosed on every close, whichever button or action closed the form.
        /// </summary>
        public MethodInvoker CancelClick { get; set; }

        /// <summary>
        /// Receives the component behind a clicked tree node; it is read once, in OnLoad.
        /// </summary>
        public Action<IManualAssignmentComponent> NodeClick { get; set; }

        /// <summary>
        /// Gets or sets all the assignment groups being shown by this dialog.
        /// </summary>
        /// <returns>
        /// The assignments to show for the user.
        /// </returns>
        public IList<IFogManualAssignmentGroupBySource> Assignments
        {
            get { return m_assignmentSourceStrategy.Assignments; }
            // Rebinds the feature combo, which can change the current feature and reload the type
            // combo.
            set { m_assignmentSourceStrategy.Assignments = value; }
        }

        /// <summary>
        /// Returns null while the type combo has no handle, is disposed, or has nothing of that
        /// type selected.
        /// </summary>
        public IFogManualAssignmentStrategy CurrentAssignmentStrategy
        {
            get { return m_assignmentTargetStrategy.CurrentAssignmentStrategy; }
        }

        /// <summary>
        /// Disposes the tree helper and drops every helper and callback. It runs on close and again
        /// on Dispose, and the null check keeps the second pass harmless.
        /// </summary>
        private void NullifyMembers()
        {
            if (null != m_assignmentTreeStrategy)
                m_assignmentTreeStrategy.Dispose();
            m_assignmentTreeStrategy = null;
            m_warningStrategy = null;
            m_assignmentTargetStrategy = null;
            m_assignmentSourceStrategy = null;
            AssignClick = null;
            CancelClick = null;
            ClearClick = null;
            NodeClick = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NullifyMembers();
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CancelClick runs after the base close handling and before the callbacks are cleared, so
        /// it is the caller's last chance to react.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (null != CancelClick)
                CancelClick();
            NullifyMembers();
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            if (null != ClearClick)
                ClearClick();
        }

        private void Assign_Click(object sender, EventArgs e)
        {
            if (null != AssignClick)
                AssignClick();
        }

        private void Help_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

	private void Cancel_Click(object sender, EventArgs e)
	{
	    DialogResult = DialogResult.Cancel;
	    Close();
	}

        private void OnCurrentAssignmentSourceChanged(object sender, EventArgs eventArgs)
        {
            // Clicking Clear first lets the caller reset its state for the old feature before the
            // type combo is rebound.
            btnClear.PerformClick();
            m_assignmentTargetStrategy.SetCurrentAssignmentSource(m_assignmentSourceStrategy.CurrentAssignmentFeatureClass);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Button btnClear;
        private Button btnAssign;
        private ComboBox cmbFeature;
        private ComboBox cmbType;
        private TextBox txtWarnings;
        private TreeView trvAssignments;
        private Label label1;
        private Label label2;
        private SplitContainer splitContainer1;
        private Button btnHelp;
        private Button btnCancel;

        /// <summary>
        /// Only Help and Cancel are wired here; Assign and Clear are wired in the constructor. Both
        /// combos are drop-down lists, so only bound items can be picked, and the tree shows
        /// checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FogManualAssignmentDialog));
            this.btnClear = new Button();
            this.btnAssign = new Button();
            this.cmbFeature = new ComboBox();
            this.cmbType = new ComboBox();
            this.txtWarnings = new TextBox();
            this.trvAssignments = new TreeView();
            this.label1 = new Label();
            this.label2 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.btnHelp = new Button();
            this.btnCancel = new Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClear
            // 
            this.btnClear.AccessibleDescription = null;
            this.btnClear.AccessibleName = null;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.BackgroundImage = null;
            this.btnClear.Font = null;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnAssign
            // 
            this.btnAssign.AccessibleDescription = null;
            this.btnAssign.AccessibleName = null;
            resources.ApplyResources(this.btnAssign, "btnAssign");
            this.btnAssign.BackgroundImage = null;
            this.btnAssign.Font = null;
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.UseVisualStyleBackColor = true;
            // 
            // cmbFeature
            // 
            this.cmbFeature.AccessibleDescription = null;
            this.cmbFeature.AccessibleName = null;
            resources.ApplyResources(this.cmbFeature, "cmbFeature");
            this.cmbFeature.BackgroundImage = null;
            this.cmbFeature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFeature.Font = null;
            this.cmbFeature.FormattingEnabled = true;
            this.cmbFeature.Name = "cmbFeature";
            // 
            // cmbType
            // 
            this.cmbType.AccessibleDescription = null;
            this.cmbType.AccessibleName = null;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.BackgroundImage = null;
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Font = null;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            // 
            // txtWarnings
            // 
            this.txtWarnings.AccessibleDescription = null;
            this.txtWarnings.AccessibleName = null;
            resources.ApplyResources(this.txtWarnings, "txtWarnings");
            this.txtWarnings.BackgroundImage = null;
            this.txtWarnings.Font = null;
            this.txtWarnings.Name = "txtWarnings";
            this.txtWarnings.ReadOnly = true;
            // 
            // trvAssignments
            // 
            this.trvAssignments.AccessibleDescription = null;
            this.trvAssignments.AccessibleName = null;
            resources.ApplyResources(this.trvAssignments, "trvAssignments");
            this.trvAssignments.BackgroundImage = null;
            this.trvAssignments.CheckBoxes = true;
            this.trvAssignments.Font = null;
            this.trvAssignments.HotTracking = true;
            this.trvAssignments.Name = "trvAssignments";
            this.trvAssignments.ShowNodeToolTips = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.trvAssignments);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.txtWarnings);
            this.splitContainer1.Panel2.Font = null;
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = null;
            this.btnHelp.AccessibleName = null;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.Font = null;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.Help_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // FogManualAssignmentDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.cmbFeature);
            this.Controls.Add(this.btnAssign);
            this.Controls.Add(this.btnClear);
            this.Font = null;
            this.Name = "FogManualAssignmentDialog";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Sources

        /// <summary>
        /// Binds the assignment groups to the feature combo and raises CurrentChanged when the
        /// selected index changes.
        /// </summary>
        private class AssignmentSourceStrategy
        {
            public ComboBox Selector { get; set; }

            private IList<IFogManualAssignmentGroupBySource> m_assignmentFeatures;

            public IList<IFogManualAssignmentGroupBySource> Assignments
            {
                get { return m_assignmentFeatures; }
                set
                {
                    m_assignmentFeatures = value;
                    // Skips binding while the combo is being torn down; the stored list still
                    // changes.
                    if (!Selector.Disposing && !Selector.IsDisposed)
                    {
                        // The combo is unbound first, so the display member change and the new
                        // list take effect as a fresh binding; a null list also clears the display
                        // member.
                        Selector.DataSource = null;
                        Selector.DisplayMember = null != m_assignmentFeatures
                                                 ? "DisplayName"
                                                 : string.Empty;
                        Selector.DataSource = m_assignmentFeatures;
                    }
                }
            }

            public void Initialize()
            {
                Selector.SelectedIndexChanged += Feature_SelectedIndexChanged;
            }

            private int m_lastSelectedIndex = -1;
            private void Feature_SelectedIndexChanged(object sender, EventArgs e)
            {
                // An index equal to the last one raises nothing, even if the list behind it was
                // replaced; the starting value of -1 means the first real selection always raises.
                if (m_lastSelectedIndex == Selector.SelectedIndex)
                    return;
                m_lastSelectedIndex = Selector.SelectedIndex;
                OnCurrentChanged();
            }

            public event EventHandler CurrentChanged;

            private void OnCurrentChanged()
            {
                EventHandler h = CurrentChanged;
                if (null != h)
                    h(this, EventArgs.Empty);
            }

            public IFogManualAssignmentGroupBySource CurrentAssignmentFeatureClass
            {
                get
                {
                    if (!Selector.Disposing && !Selector.IsDisposed)
                        return Selector.SelectedItem as IFogManualAssignmentGroupBySource;
                    return null;
                }
            }
        }

        #endregion

        #region Targets

        /// <summary>
        /// Fills the type combo with the current feature's strategies and keeps the user's choice
        /// across feature changes when a strategy with the same name exists.
        /// </summary>
        private class AssignmentTargetStrategy
        {
            public ComboBox Selector { get; set; }

            public void SetCurrentAssignmentSource(IFogManualAssignmentGroupBySource assignmentSource)
            {
                // Captured before unbinding, because clearing DataSource also clears the
                // selection.
                var previousSelection = Selector.SelectedItem as IFogManualAssignmentStrategy;
                Selector.DataSource = null;
                var source = assignmentSource;
                var strategies = source?.AssignmentStrategies;
                // A null feature, or one with no strategies, leaves the type combo empty.
                if (null == strategies || 0 >= strategies.Count) return;
                Selector.DisplayMember = "DisplayName";
                Selector.DataSource = strategies;
                if (null == previousSelection) return;
                string prevAssignmentName = previousSelection.DisplayName;
                // Matches by display name, ignoring case in the current culture: a previous
                // "Runoff" selects "RUNOFF" in the new list; with no match, the combo keeps
                // whatever selection binding gave it.
                var selectedAssignment =
                    strategies.FirstOrDefault(assignment => string.Equals(assignment.DisplayName, prevAssignmentName,
                                                                          StringComparison.CurrentCultureIgnoreCase));
                if (null != selectedAssignment)
                    Selector.SelectedItem = selectedAssignment;
            }

            public IFogManualAssignmentStrategy CurrentAssignmentStrategy
            {
                get
                {
                    // Unlike the feature combo, this also needs a created handle, so it returns
                    // null before the form is shown.
                    if (!Selector.Disposing && !Selector.IsDisposed && Selector.IsHandleCreated)
                        return Selector.SelectedItem as IFogManualAssignmentStrategy;
                    return null;
                }
            }
        }

        #endregion
    }
}
