/*
 * A WinForms user control for picking an area type, with a "show current only" checkbox beside it.
 * In simple mode it is a flat combobox of groups; otherwise it is a custom combobox whose
 * drop-down is a tree of groups and their area types. The owner pushes data in through
 * CatchmentTypes, which rebuilds the lists while IsInternalChange is true, so handlers can tell
 * programmatic changes from user ones. Selection and checkbox changes are re-raised as
 * SelectedCatchmentTypeChanged and VisibilityCheckboxValueChanged. The tree and the custom
 * combobox mirror each other's selection, with m_isTreeViewEvent breaking the loop, and checkbox
 * visibility changes are re-raised as ActivationChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Timer = System.Windows.Forms.Timer;

namespace Fog.Extension.Catchment
{
    public class CatchmentTypeComboboxControl : UserControl
    {
        /// <summary>
        /// When true, the checkbox is disabled and kept unchecked.
        /// </summary>
        private bool m_isComboboxOnlyMode;
        private TreeView m_treeView;
        /// <summary>
        /// Created on the first drop-down hide and reused afterwards.
        /// </summary>
        private Timer m_timerAutoFocus;
        /// <summary>
        /// True while a tree selection is being copied into the custom combobox, so that the
        /// combobox handler does not push the selection back into the tree.
        /// </summary>
        private bool m_isTreeViewEvent;

        public event EventHandler SelectedCatchmentTypeChanged;
        public event EventHandler VisibilityCheckboxValueChanged;

        public CatchmentTypeComboboxControl()
        {
            // The UI culture is set on the current thread before InitializeComponent, so the
            // resources load in the configured language.
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            InitializeComponent();

            // Starts in flat mode: cmbMain is shown and the custom combobox is hidden.
            IsSimple = true;

            CreateTreeView();

            // The tree must already exist here; it becomes the content of the custom combobox's
            // drop-down.
            cmbCustomDropDown.DropDownControl = m_treeView;

            cmbMain.SelectedIndexChanged += cmbMain_SelectedIndexChanged;
            chkShowCurrentOnly.CheckedChanged += chkShowCurrentOnly_CheckedChanged;

            cmbCustomDropDown.SelectedIndexChanged += cmbCustomDropDown_SelectedIndexChanged;

            // The checkbox's visibility changes serve as the activation signal for the owner.
            chkShowCurrentOnly.VisibleChanged += ShowCurrentOnlyOnVisibleChanged;
        }

        /// <summary>
        /// Reapplies the localized resources for the current UI culture to the existing child
        /// controls, so texts change without rebuilding the control.
        /// </summary>
        public void ReloadContol()
        {
            Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
            this.SuspendLayout();
            var resources = new ComponentResourceManager(typeof(CatchmentTypeComboboxControl));
            resources.ApplyResources(this.chkShowCurrentOnly, "chkShowCurrentOnly");
            resources.ApplyResources(this.cmbMain, "cmbMain");
            resources.ApplyResources(this.cmbCustomDropDown, "cmbCustomDropDown");
            resources.ApplyResources(this, "$this");
            this.ResumeLayout();
        }

        private void CreateTreeView()
        {
            m_treeView = new TreeView
            {
                // Чтоб не было рамки у контрола выпадающего списка с деревом
                BorderStyle = BorderStyle.None,
                
                CheckBoxes = false,
                FullRowSelect = false,
                HideSelection = false,
                HotTracking = true,
                LabelEdit = false,
                Scrollable = true,
                ShowLines = true,
                ShowPlusMinus = false,
                ShowRootLines = true,
            };

            m_treeView.AfterSelect += m_treeView_AfterSelect;
            m_treeView.KeyDown += m_treeView_KeyDown;
        }

        private void HideCustomDropDown()
        {
            // Если список был раскрыт - то скроем его и назначим фокус контролу
            if (cmbCustomDropDown.IsDroppedDown)
            {
                cmbCustomDropDown.HideDropDown();

                if ( m_timerAutoFocus == null )
                {
                    // After the drop-down hides, focus is restored on a 10 ms tick. The timer only
                    // switches itself off on a tick that finds the control unfocused and calls
                    // Focus.
                    m_timerAutoFocus = new Timer
                    {
                        Interval = 10,
                    };
                    m_timerAutoFocus.Tick += delegate
                    {
                        // Почему-то SetFocus(Handle) не работает. Но после скрытия дропдаобщего списка он теряет фокус, поэтому делаем такой костыль:
                        if ( !Focused )
                        {
                            Focus();
                            m_timerAutoFocus.Enabled = false;
                        }
                    };
                }

                // The timer is re-enabled on every hide.
                m_timerAutoFocus.Enabled = true;
            }
        }

        private void m_treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter confirms a keyboard choice by closing the drop-down.
            if (e.KeyCode == Keys.Return)
                HideCustomDropDown();
        }

        private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!m_isTreeViewEvent)
            {
                m_isTreeViewEvent = true;
                try
                {
                    // Tag holds the same DisplayedItem instance that was added to the combobox, so
                    // this selects the matching entry. The combobox's SelectedIndexChanged then
                    // sees the flag and skips syncing back to the tree.
                    cmbCustomDropDown.SelectedItem = e.Node.Tag;
                }
                finally
                {
                    m_isTreeViewEvent = false;
                }
            }

            // Only mouse selections close the drop-down; arrow-key navigation keeps it open until
            // Enter.
            if ( e.Action == TreeViewAction.ByMouse )
                HideCustomDropDown();
        }

        /// <summary>
        /// True while CatchmentTypes rebuilds the lists or ShowOnlySelectedItem is set from code.
        /// </summary>
        public bool IsInternalChange { get; private set; }

        public bool IsSimple
        {
            // The mode is derived from which combobox is visible; the setter keeps exactly one of
            // them visible.
            get { return cmbMain.Visible && !cmbCustomDropDown.Visible; }
            set
            {
                // The assignment sets cmbMain.Visible to value and then gives the custom combobox
                // the opposite.
                cmbCustomDropDown.Visible = !( cmbMain.Visible = value );
            }
        }

        /// <summary>
        /// Lays out the combos after the checkbox. For example, a 20-pixel checkbox places both
        /// combos at left 23 and makes the control 23 plus cmbMain's width wide; when hidden, the
        /// combos sit at 0.
        /// </summary>
        public bool IsShowCurrentOnlyCheckboxVisible
        {
            get { return chkShowCurrentOnly.Visible; }
            set
            {
                chkShowCurrentOnly.Visible = value;

                int left;
                if ( !value )
                {
                    cmbCustomDropDown.Left = cmbMain.Left = left = 0;
                    Width = cmbMain.Width;
                }
                else
                {
                    left = chkShowCurrentOnly.Width + 3;
                    cmbCustomDropDown.Left = cmbMain.Left = left;
                    Width = left + cmbMain.Width;
                }
            }
        }

        public IFogConnectableAreaTypesCollection CatchmentTypes
        {
            set
            {
                // Clearing an already empty and disabled control is skipped, since it would only
                // repeat the same reset.
                if (value == null && cmbMain.Items.Count == 0 && !cmbMain.Enabled)
                {
                    return;
                }

                IsInternalChange = true;
                try
                {
                    cmbMain.Items.Clear();
                    cmbCustomDropDown.Items.Clear();

                    // reset treeview
                    var tree = cmbCustomDropDown.DropDownControl as TreeView;
                    tree?.Nodes.Clear();

                    // Enablement follows whether a collection is present; checkbox enablement is
                    // then corrected by UpdateControlView below.
                    cmbMain.Enabled = value != null;
                    cmbCustomDropDown.Enabled = value != null;
                    chkShowCurrentOnly.Enabled = value != null;
                    if (value != null)
                    {
                        // Flat mode adds one entry per group, named by the group key and holding
                        // all of the group's area types.
                        if (IsSimple)
                        {
                            cmbMain.BeginUpdate();
                            foreach (var g in value)
                            {
                                cmbMain.Items.Add(new DisplayedItem
                                {
                                    Name = g.Key,
                                    AreaTypes = g.ToArray(),
                                });
                            }
                            cmbMain.EndUpdate();
                            cmbMain.AutoAdjustControl(true, true, true);
                        }
                        else if (tree != null)
                        {
                            tree.BeginUpdate();
                            foreach (var g in value)
                            {
                                var di = new DisplayedItem
                                {
                                    Name = g.Key,
                                    AreaTypes = g.ToArray(),
                                };
                                // The node key is the display name, which
                                // cmbCustomDropDown_SelectedIndexChanged later uses with
                                // Nodes.Find.
                                var n = tree.Nodes.Add(g.Key, g.Key);
                                n.Tag = di;

                                cmbCustomDropDown.Items.Add(di);

                                foreach (var at in g)
                                {
                                    var dat = new DisplayedItem
                                    {
                                        Name = at.Name,
                                        AreaType = at
                                    };
                                    n.Nodes.Add(at.Name, at.Name).Tag = dat;
                                    cmbCustomDropDown.Items.Add(dat);
                                }
                            }
                            // Because plus/minus buttons are off, the fully expanded tree stays
                            // expanded for the user.
                            tree.ExpandAll();
                            tree.EndUpdate();
                            cmbCustomDropDown.AutoAdjustControl(true, true, true);

                            // Sizes the drop-down to the content only after all nodes exist.
                            AutoAdjustCustomDropDownControl();
                        }

                        // Reapplies combobox-only mode to the checkbox, since the enablement set
                        // above ignores it.
                        UpdateControlView();
                    }
                }
                finally
                {
                    IsInternalChange = false;
                }
            }
        }

        /// <summary>
        /// Sizes the drop-down tree to its content. Width is the largest of 25 plus Indent times
        /// Level plus the text width; for example, Indent 19, level 1 and text width 80 give 124.
        /// Height is the sum of the node heights. Scrollbar sizes are added to both, and DropSize
        /// only grows, never below its current size.
        /// </summary>
        private void AutoAdjustCustomDropDownControl()
        {
            var tree = cmbCustomDropDown.DropDownControl as TreeView;
            if (tree != null)
            {
                var nodeCollection = tree.Nodes;
                using (var localGraphics = tree.CreateGraphics())
                {
                    float maxWidth = 0;
                    float maxHeight = 0;

                    // Declared null first so the lambda can call itself for each node's children.
                    Action<TreeNodeCollection> calculate = null;
                    calculate = collection =>
                    {
                        foreach (TreeNode node in collection)
                        {
                            SizeF bounds = localGraphics.MeasureString(node.Text, node.NodeFont ?? tree.Font);
                            float w = 25 + tree.Indent * node.Level + bounds.Width;
                            maxWidth = Math.Max(w, maxWidth);

                            maxHeight += node.Bounds.Height;

                            calculate(node.Nodes);
                        }
                    };
                    calculate(nodeCollection);

                    maxWidth += SystemInformation.VerticalScrollBarWidth;
                    maxHeight += SystemInformation.HorizontalScrollBarHeight;

                    tree.SetBounds(0, 0, (int) maxWidth, (int) maxHeight, BoundsSpecified.Size);
                    cmbCustomDropDown.DropSize = new Size(Math.Max((int)maxWidth, cmbCustomDropDown.DropSize.Width),
                                                          Math.Max((int)maxHeight, cmbCustomDropDown.DropSize.Height));
                }
            }
        }

        /// <summary>
        /// In flat mode this is the selected group's first area type, or null for an empty group.
        /// In tree mode it is the entry's AreaType, which is null for a group entry.
        /// </summary>
        public IFogRunoffSourceAreaType SelectedAreaType
        {
            get
            {
                return IsSimple ? 
                    ((DisplayedItem)cmbMain.SelectedItem).AreaTypes.FirstOrDefault() :
                    ((DisplayedItem)cmbCustomDropDown.SelectedItem).AreaType;
            }
            set { }
        }

        /// <summary>
        /// Flat mode returns the combobox index, or -1 with nothing selected. Tree mode returns a
        /// root node's own index or a child node's parent index, and -1 when there is no tree or no
        /// selected node.
        /// </summary>
        public int SelectedGroupIndex
        {
            get
            {
                if (IsSimple)
                    return cmbMain.SelectedIndex;

                var tree = cmbCustomDropDown.DropDownControl as TreeView;
                if (tree != null)
                {
                    var item = tree.SelectedNode;
                    if (item != null)
                        return item.Level == 0 ? item.Index : item.Parent.Index;
                }

                return -1;
            }
        }

        public bool ShowOnlySelectedItem
        {
            get { return chkShowCurrentOnly.Checked; }
            set
            {
                // Marked internal so that the owner does not treat the resulting CheckedChanged as
                // a user action.
                IsInternalChange = true;
                try
                {
                    chkShowCurrentOnly.Checked = value;
                }
                finally
                {
                    IsInternalChange = false;
                }
            }
        }

        // Управляет доступностью контрола 'Показывать только выбранный тип'
        public bool IsComboboxOnlyMode
        {
            get { return m_isComboboxOnlyMode; }
            set
            {
                // The checkbox enablement is only recomputed when the mode actually changes.
                if ( m_isComboboxOnlyMode != value )
                {
                    m_isComboboxOnlyMode = value;
                    UpdateControlView();
                }

                // Unchecking is applied on every set while in this mode, even when the value is
                // unchanged.
                if ( m_isComboboxOnlyMode )
                    ShowOnlySelectedItem = false;
            }
        }

        private void UpdateControlView()
        {
            chkShowCurrentOnly.Enabled = !m_isComboboxOnlyMode;
        }

        private void chkShowCurrentOnly_CheckedChanged( object sender, EventArgs e )
        {
            // Re-raised with the checkbox as the sender.
            var handler = VisibilityCheckboxValueChanged;
            if ( handler != null ) handler(sender, e);
        }

        private void cmbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedCatchmentTypeChanged?.Invoke(sender, e);
        }

        private void cmbCustomDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For selections made in the combobox itself, the matching tree node is selected. Find
            // searches all levels and takes the first match, so with duplicate names the earliest
            // node in tree order is chosen.
            if (!m_isTreeViewEvent)
            {
                var item = cmbCustomDropDown.SelectedItem as DisplayedItem;
                if (item != null)
                {
                    var node = cmbCustomDropDown.DropDownControl as TreeView;
                    if (node != null) 
                        node.SelectedNode = node.Nodes.Find(item.Name, true).FirstOrDefault();
                }
            }

            // Raised for both tree-driven and combobox-driven selections.
            SelectedCatchmentTypeChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Each repaint of the user control also repaints the visible combobox and the checkbox.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (cmbMain.Visible)
            {
                cmbMain.Refresh();
            }

            if (cmbCustomDropDown.Visible)
            {
                cmbCustomDropDown.Refresh();
            }

            chkShowCurrentOnly.Refresh();
        }

        #region IFogToolControl

        public event EventHandler ActivationChanged;

        /// <summary>
        /// Exceptions from ActivationChanged handlers are traced and not propagated into the
        /// visibility change.
        /// </summary>
        private void ShowCurrentOnlyOnVisibleChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                var handler = ActivationChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        #endregion IFogToolControl

        #region InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // m_treeView is not added to this control's Controls here, so it is disposed
                // explicitly.
                if ( m_treeView != null )
                    m_treeView.Dispose();

                if ( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the checkbox and both comboboxes and adds all three; which combobox shows is
        /// decided later by IsSimple.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CatchmentTypeComboboxControl));
            this.chkShowCurrentOnly = new System.Windows.Forms.CheckBox();
            this.cmbMain = new FOG.Common.FOGBaseCombobox();
            this.cmbCustomDropDown = new FOG.Common.CustomComboBox();
            this.SuspendLayout();
            // 
            // chkShowCurrentOnly
            // 
            resources.ApplyResources(this.chkShowCurrentOnly, "chkShowCurrentOnly");
            this.chkShowCurrentOnly.Name = "chkShowCurrentOnly";
            this.chkShowCurrentOnly.UseVisualStyleBackColor = true;
            // 
            // cmbMain
            // 
            this.cmbMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbMain, "cmbMain");
            this.cmbMain.Name = "cmbMain";
            // 
            // cmbCustomDropDown
            // 
            this.cmbCustomDropDown.AllowResizeDropDown = false;
            this.cmbCustomDropDown.ControlSize = new System.Drawing.Size(1, 1);
            this.cmbCustomDropDown.DropDownControl = null;
            this.cmbCustomDropDown.DropDownSizeMode = FOG.Common.CustomComboBox.SizeMode.AutoOnControls;
            this.cmbCustomDropDown.DropSize = new System.Drawing.Size(155, 106);
            resources.ApplyResources(this.cmbCustomDropDown, "cmbCustomDropDown");
            this.cmbCustomDropDown.Name = "cmbCustomDropDown";
            // 
            // CatchmentTypeComboboxControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowCurrentOnly);
            this.Controls.Add(this.cmbMain);
            this.Controls.Add(this.cmbCustomDropDown);
            this.DoubleBuffered = true;
            this.Name = "CatchmentTypeComboboxControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Represents either a group (AreaTypes is set) or a single area type (AreaType is set).
        /// ToString supplies the text shown in the comboboxes.
        /// </summary>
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

        private CheckBox chkShowCurrentOnly;
        private IContainer components = null;
        private FOGBaseCombobox cmbMain;
        private CustomComboBox cmbCustomDropDown;
        #endregion
    }
}
