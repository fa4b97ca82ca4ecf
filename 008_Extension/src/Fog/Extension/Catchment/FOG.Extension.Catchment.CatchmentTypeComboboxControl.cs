using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Control for representing a <see cref="IFogConnectableAreaTypesCollection"/>
    /// </summary>
    public partial class CatchmentTypeComboboxControl : UserControl
    {
        /// <summary>
        /// Gap between controls
        /// </summary>
        private const int CONTROL_GAP = 5;

        /// <summary>
        /// Is the control only a combobox without any more additional option like dropdown with more info or the checkbox for filtering layers.
        /// </summary>
        private bool m_isComboboxOnlyMode = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="CatchmentTypeComboboxControl"/> class.
        /// </summary>
        public CatchmentTypeComboboxControl()
        {
            // The UI culture is set before InitializeComponent so the designer resources load in
            // the add-in's language rather than the host thread's.
            System.Threading.Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            InitializeComponent();
            // Starts in the plain combobox mode; the tree drop-down is built anyway so switching
            // IsSimple later finds a ready control.
            IsSimple = true;
            CreateTreeView();

            // --> CustomDropDown
            cmbCustomDropDown.DropDownControl = m_treeView;
            // <-- CustomDropDown

            cmbMain.SelectedIndexChanged += cmbMain_SelectedIndexChanged;
            // Both selection paths raise the same SelectedCatchmentTypeChanged event, so listeners
            // need not know which mode is active.
            chkShowCurrentOnly.CheckedChanged += chkShowCurrentOnly_CheckedChanged;
            cmbCustomDropDown.SelectedIndexChanged += cmbCustomDropDown_SelectedIndexChanged;
        }

        /// <summary>
        /// Reloads the contol.
        /// </summary>
        public void ReloadContol()
        {
            // Re-applies the culture and resources so a language change takes effect without
            // recreating the control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            // --> SuspendLayout
            SuspendLayout();

            // --> Reload Content
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchmentTypeComboboxControl));
            resources.ApplyResources(this.chkShowCurrentOnly, "chkShowCurrentOnly");
            resources.ApplyResources(this.cmbMain, "cmbMain");
            resources.ApplyResources(this.cmbCustomDropDown, "cmbCustomDropDown");
            // The control itself is reloaded last, after its children, matching the order
            // InitializeComponent uses.
            resources.ApplyResources(this, "$this");
            // <-- Reload Content

            // <-- ResumeLayout
            ResumeLayout();
        }

        /// <summary>
        /// Creates a <see cref="System.Windows.Forms.TreeView"/> which can be used als drop down control
        /// </summary>
        private void CreateTreeView()
        {
            // --> CustomDropDown
            m_treeView = new TreeView();
            m_treeView.BorderStyle = BorderStyle.None;
            m_treeView.CheckBoxes = false;
            m_treeView.FullRowSelect = false;
            m_treeView.HideSelection = false;
            m_treeView.HotTracking = true;
            m_treeView.LabelEdit = false;
            m_treeView.Scrollable = true;
            m_treeView.ShowLines = true;
            // Plus/minus buttons are hidden because the tree is always fully expanded after
            // loading.
            m_treeView.ShowPlusMinus = false;
            m_treeView.ShowRootLines = true;
            m_treeView.AfterSelect += new TreeViewEventHandler(m_treeView_AfterSelect);
            m_treeView.KeyDown += new KeyEventHandler(m_treeView_KeyDown);
            // <-- CustomDropDown
        }

        #region Private Methods
        /// <summary>
        /// Hides the custom drop down and do focus the current object when the drop down was shown.
        /// </summary>
        private void HideCustomDropDown()
        {
            if (cmbCustomDropDown.IsDroppedDown)
            {
                cmbCustomDropDown.HideDropDown();
                // The timer is created once and reused; its handler turns itself off only after
                // focus has actually returned.
                if (m_timerAutoFocus == null)
                {
                    m_timerAutoFocus = new Timer();
                    // Focus is retried every 10 ms because it cannot be taken back while the
                    // drop-down is still closing.
                    m_timerAutoFocus.Interval = 10;
                    m_timerAutoFocus.Tick += (sender, e) =>
                    {
                        if (!Focused)
                        {
                            Focus();
                            m_timerAutoFocus.Enabled = false;
                        }
                    };
                }
                m_timerAutoFocus.Enabled = true;
            }
        }
        #endregion Private Methods

        #region TreeView
        /// <summary>
        /// KeyDown-Event of the TreeView. Hide the custom drop down when the return key was pressed
        /// </summary>
        private void m_treeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                HideCustomDropDown();
            }
        }

        /// <summary>
        /// AfterSelect-Event of the TreeView
        /// </summary>
        private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The flag stops the feedback loop: setting SelectedItem raises SelectedIndexChanged,
            // which would select the tree node again.
            if (!m_isTreeViewEvent)
            {
                m_isTreeViewEvent = true;
                try
                {
                    cmbCustomDropDown.SelectedItem = e.Node.Tag;
                }
                finally
                {
                    m_isTreeViewEvent = false;
                }
            }
            // Keyboard navigation keeps the drop-down open; only a mouse click or Return closes
            // it.
            if (e.Action == TreeViewAction.ByMouse)
            {
                HideCustomDropDown();
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance is internal change.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is internal change; otherwise, <c>false</c>.
        /// </value>
        public bool IsInternalChange
        {
            get;
            private set;
        }

        #region Control Settings

        #region Visual <-> View
        private TreeView m_treeView;
        private Timer m_timerAutoFocus;
        private bool m_isTreeViewEvent;
        #endregion Visual <-> View

        #region Displaymode of the Control

        /// <summary>
        /// Gets or sets a value indicating whether this instance is common.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is common; otherwise, <c>false</c>.
        /// </value>
        public bool IsSimple
        {
            get
            {
                return cmbMain.Visible && !cmbCustomDropDown.Visible;
            }
            set
            {
                // The assignment result is reused, so exactly one of the two comboboxes is visible
                // at any time.
                cmbCustomDropDown.Visible = !(cmbMain.Visible = value);
            }
        }

        #endregion Displaymode of the Control
        #endregion Control Settings


        #region Content of the control
        /// <summary>
        /// Sets the area types.
        /// </summary>
        /// <value>
        /// The area types.
        /// </value>
        public IFogConnectableAreaTypesCollection CatchmentTypes
        {
            set
            {
                // Skips the reset when clearing an already empty, disabled control; any other case
                // rebuilds from scratch.
                if (value != null || cmbMain.Items.Count > 0 || cmbMain.Enabled)
                {
                    // --> Reset content
                    cmbMain.Items.Clear();
                    cmbCustomDropDown.Items.Clear();
                    TreeView treeView = cmbCustomDropDown.DropDownControl as TreeView;
                    if (treeView != null)
                    {
                        treeView.Nodes.Clear();
                    }
                    // A null collection leaves every part disabled and empty.
                    cmbMain.Enabled = value != null;
                    cmbCustomDropDown.Enabled = value != null;
                    chkShowCurrentOnly.Enabled = value != null;
                    // <-- Reset content

                    #region Create content
                    if (value != null)
                    {
                        // Only the combobox of the current mode is filled, so changing IsSimple
                        // afterwards needs the types set again.
                        if (IsSimple)
                        {
                            cmbMain.BeginUpdate();
                            foreach (IGrouping<string, IFogRunoffSourceAreaType> areaTypeGroup in value)
                            {
                                // In simple mode each item stands for a whole group, and
                                // SelectedAreaType returns the group's first type.
                                cmbMain.Items.Add(new DisplayedItem()
                                {
                                    Name = areaTypeGroup.Key,
                                    AreaTypes = areaTypeGroup.ToArray()
                                });
                            }
                            cmbMain.EndUpdate();
                            cmbMain.AutoAdjustControl(true, true, true);
                        }
                        else if (treeView != null)
                        {
                            treeView.BeginUpdate();
                            foreach (IGrouping<string, IFogRunoffSourceAreaType> areaTypeGroup in value)
                            {
                                DisplayedItem dispItemGroup = new DisplayedItem()
                                {
                                    Name = areaTypeGroup.Key,
                                    AreaTypes = areaTypeGroup.ToArray()
                                };
                                TreeNode groupTreeNode = treeView.Nodes.Add(areaTypeGroup.Key, areaTypeGroup.Key);
                                groupTreeNode.Tag = dispItemGroup;
                                // The group item and its children go into the combobox in the same
                                // order as the tree, so selecting in one can be mirrored in the
                                // other.
                                cmbCustomDropDown.Items.Add(dispItemGroup);

                                foreach (IFogRunoffSourceAreaType areaType in areaTypeGroup)
                                {
                                    DisplayedItem dispItem = new DisplayedItem()
                                    {
                                        Name = areaType.Name,
                                        AreaType = areaType
                                    };
                                    TreeNode treeNode = groupTreeNode.Nodes.Add(areaType.Name, areaType.Name);
                                    treeNode.Tag = dispItem;
                                    cmbCustomDropDown.Items.Add(dispItem);
                                }
                            }
                            treeView.ExpandAll();
                            treeView.EndUpdate();

                            cmbCustomDropDown.AutoAdjustControl(true, true, true);
                            AutoAdjustCustomDropDownControl();
                        }
                        UpdateControlView();
                    }
                    #endregion Create content
                }
            }
        }

        /// <summary>
        /// Resizes the <see cref="CustomDropDown"/> that is is maximal the size of the <see cref="TreeView"/>
        /// </summary>
        private void AutoAdjustCustomDropDownControl()
        {
            if (cmbCustomDropDown.DropDownControl is TreeView treeView)
            {
                TreeNodeCollection nodeCollection = treeView.Nodes;
                using (Graphics graph = treeView.CreateGraphics())
                {
                    float maxWidth = 0;
                    float maxHeight = 0;
                    Action<TreeNodeCollection> calculate = null;
                    calculate = (nodeCol) =>
                    {
                        foreach (TreeNode node in nodeCol)
                        {
                            SizeF sizeText = graph.MeasureString(node.Text, node.NodeFont ?? treeView.Font);
                            // 25 pixels allow for the node glyph and line; a level-1 node with
                            // indent 19 and 80-pixel text needs 25 + 19 + 80 = 124.
                            float currentWidth = 25 + (treeView.Indent * node.Level) + sizeText.Width;
                            maxWidth = Math.Max(currentWidth, maxWidth);
                            // Heights are summed over all nodes, which matches the fully expanded
                            // tree.
                            maxHeight += node.Bounds.Height;
                            calculate(node.Nodes);
                        }
                    };
                    calculate(nodeCollection);
                    maxWidth += SystemInformation.VerticalScrollBarWidth;
                    maxHeight += SystemInformation.HorizontalScrollBarHeight;
                    treeView.SetBounds(0, 0, (int)maxWidth, (int)maxHeight, BoundsSpecified.Size);
                    // DropSize only grows, keeping the designer size of 155 x 106 as the minimum.
                    cmbCustomDropDown.DropSize = new Size(
                        Math.Max((int)maxWidth, cmbCustomDropDown.DropSize.Width),
                        Math.Max((int)maxHeight, cmbCustomDropDown.DropSize.Height));
                }
            }
        }

        /// <summary>
        /// Gets the selected or sets a specific area type.
        /// </summary>
        /// <value>
        /// The selected area type.
        /// </value>
        public IFogRunoffSourceAreaType SelectedAreaType
        {
            get
            {
                if (IsSimple)
                {
                    // Returns null if nothing is selected, since SelectedItem is then null.
                    return (cmbMain.SelectedItem as DisplayedItem)?.AreaTypes.FirstOrDefault();
                }
                else
                {
                    return (cmbCustomDropDown.SelectedItem as DisplayedItem)?.AreaType;
                }
            }
            set
            {
                this.IsInternalChange = true;
                try
                {
                }
                finally
                {
                    this.IsInternalChange = false;
                }
            }
        }

        /// <summary>
        /// Gets the index of the selected group.
        /// </summary>
        /// <value>
        /// The index of the selected group.
        /// </value>
        public int SelectedGroupIndex
        {
            get
            {
                if (IsSimple)
                {
                    return cmbMain.SelectedIndex;
                }
                else if (cmbCustomDropDown.DropDownControl is TreeView treeView)
                {
                    TreeNode selectedNode = treeView.SelectedNode;
                    if (selectedNode != null)
                    {
                        // A child node reports its parent's position so both levels yield the
                        // group index.
                        if (selectedNode.Level != 0)
                        {
                            return selectedNode.Parent.Index;
                        }
                        else
                        {
                            return selectedNode.Index;
                        }
                    }
                }
                // -1 when no node is selected, as with ComboBox.SelectedIndex.
                return -1;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only to show objects where <see cref="IFOGMapLayerObjectTypeValue.ObjectSelectorValue"/> equals <see cref="IFogMapContext.GetLayerObjectTypeCheckValue"/>.
        /// </summary>
        /// <value>
        /// <c>true</c> if [show only selected item]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowOnlySelectedItem
        {
            get
            {
                return chkShowCurrentOnly.Checked;
            }
            set
            {
                // IsInternalChange is true while the checkbox event fires, so listeners can tell
                // programmatic changes from user input.
                this.IsInternalChange = true;
                try
                {
                    chkShowCurrentOnly.Checked = value;
                }
                finally
                {
                    this.IsInternalChange = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is combobox only mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is combobox only mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsComboboxOnlyMode
        {
            get
            {
                return m_isComboboxOnlyMode;
            }
            set
            {
                if (m_isComboboxOnlyMode != value)
                {
                    m_isComboboxOnlyMode = value;
                    UpdateControlView();
                }

                // Combobox-only mode always forces the filter off, even when the mode was already
                // set.
                if (m_isComboboxOnlyMode == true)
                {
                    ShowOnlySelectedItem = false;
                }
            }
        }

        #region ForceUpdate
        /// <summary>
        /// UpdateControlView.
        /// </summary>
        private void UpdateControlView()
        {
            this.chkShowCurrentOnly.Enabled = !m_isComboboxOnlyMode;
        }
        #endregion
        #endregion Content of the control
        #region ComboBox and CheckBox

        /// <summary>
        /// CheckedChanged-Event of the CheckBox. Change the value of <see cref="ShowOnlySelectedItem"/> is the field of the <see cref="ShowOnlySelectedItem"/> is changed
        /// </summary>
        private void chkShowCurrentOnly_CheckedChanged(object sender, EventArgs e)
        {
            this.VisibilityCheckboxValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// SelectedIndexChanged-event of the ComboBox. Change the <see cref="SelectedAreaType"/> if the field of the <see cref="SelectedAreaType"/> is changed
        /// </summary>
        private void cmbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedCatchmentTypeChanged?.Invoke(sender, e);
        }
        #endregion ComboBox and CheckBox

        #region DropDown

        /// <summary>
        /// SelectedIndexChanged-event of the <see cref="CustomDropDown"/>. Selects the Item also in <see cref="TreeView"/>
        /// </summary>
        private void cmbCustomDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isTreeViewEvent && cmbCustomDropDown.SelectedItem is DisplayedItem item && cmbCustomDropDown.DropDownControl is TreeView treeView)
            {
                // Nodes are found by name, so when a group and a type share a name, the first
                // match in tree order is selected.
                treeView.SelectedNode = treeView.Nodes.Find(item.Name, true).FirstOrDefault();
            }
            SelectedCatchmentTypeChanged?.Invoke(sender, e);
        }
        #endregion DropDown

        /// <summary>
        /// Gets called if the <see cref="SelectedAreaType"/> of the <see cref="CatchmentTypeComboboxControl"/> is changed
        /// </summary>
        public event EventHandler SelectedCatchmentTypeChanged;

        /// <summary>
        /// Gets called if the value of the vissibility check box is changed
        /// </summary>
        public event EventHandler VisibilityCheckboxValueChanged;

        #region Overwrites
        /// <summary>
        /// Paint the control
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // --> Update ComboBoxes
            if (cmbMain.Visible)
            {
                cmbMain.Refresh();
            }

            if (cmbCustomDropDown.Visible)
            {
                cmbCustomDropDown.Refresh();
            }
            // <--

            // --> Update CheckBox
            chkShowCurrentOnly.Refresh();
            // <--
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // TreeView are not disposed while disposing the CustomDropDown.
                // Therefore dispose the TreeView manually
                if (m_treeView != null)
                {
                    m_treeView.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Overwrites

        private class DisplayedItem
        {
            public string Name { get; set; }
            public IFogRunoffSourceAreaType AreaType { get; set; }
            public IFogRunoffSourceAreaType[] AreaTypes { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
