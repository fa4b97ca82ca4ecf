/*
 * A combo box whose drop-down is a tree view listing the map's feature layers and composite
 * layers, optionally headed by a workspace entry. Setting Map, IncludeWorkspaceOption or
 * GeometryType rebuilds the tree and the combo's Items together, so each node's Tag is the same
 * DisplayedItem object that sits in Items. Selection flows both ways: picking a node sets
 * SelectedItem, and a combo selection change selects the matching node, with m_isTreeViewEvent
 * keeping the two handlers from feeding back into each other. After each rebuild or node expansion
 * the drop-down is resized to fit the visible nodes.
 */
using System;
using System.Linq;
using FOG.Common;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Wizard
{
    public class LayerSelectionControl : CustomComboBox
    {
        /// <summary>
        /// Assigning a map rebuilds the list at once; with a null map only the workspace entry
        /// remains, if that option is on.
        /// </summary>
        public IMap Map
        {
            get
            {
                return m_map;
            }
            set
            {
                m_map = value;

                RefillTreeView();
            }
        }

        /// <summary>
        /// Every change rebuilds the list, which clears Items and so drops the current selection.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IncludeWorkspaceOption
        {
            get
            {
                return m_includeWorkspaceOption;
            }
            set
            {
                m_includeWorkspaceOption = value;
                RefillTreeView();
            }
        }

        /// <summary>
        /// esriGeometryAny turns filtering off; any other value hides feature layers whose feature
        /// class has a different shape type, while composite layers are kept whatever they contain.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public esriGeometryType GeometryType
        {
            get
            {
                return m_geometryType;
            }
            set
            {
                m_geometryType = value;
                RefillTreeView();
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the workspace entry is selected, because that
        /// entry carries a null Layer.
        /// </summary>
        public ILayer SelectedLayer
        {
            get
            {
                DisplayedItem item = this.SelectedItem as DisplayedItem;
                return item?.Layer;
            }
        }

        bool m_includeWorkspaceOption = true;
        esriGeometryType m_geometryType = esriGeometryType.esriGeometryAny;

        TreeView m_treeView;


        /// <summary>
        /// The getter returns null for an empty list or when the first entry is selected. The
        /// setter selects the first item whose Name equals the value and otherwise falls back to
        /// index 0; foreach casts every item to DisplayedItem.
        /// </summary>
        public override string Text
        {
            get
            {
                if (Items.Count == 0 || SelectedIndex == 0)
                {
                    return null;
                }
                else
                {
                    return base.Text;
                }
            }
            set
            {
                foreach (DisplayedItem item in Items)
                {
                    if (item.Name == value)
                    {
                        this.SelectedItem = item;
                        return;
                    }
                }

                if (Items.Count > 0)
                {
                    this.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Raised after every SelectedIndexChanged, whether the change came from the combo or from
        /// the tree.
        /// </summary>
        public EventHandler SelectedLayerChanged;

        /// <summary>
        /// Created lazily on the first close and reused afterwards; it restores focus to the combo
        /// once the drop-down has gone.
        /// </summary>
        System.Windows.Forms.Timer m_timerAutoFocus;
        /// <summary>
        /// True while m_treeView_AfterSelect is changing SelectedItem, so the resulting combo event
        /// does not push the selection back into the tree.
        /// </summary>
        bool m_isTreeViewEvent;

        IMap m_map;
        System.ComponentModel.IContainer components=null;

        public LayerSelectionControl()
            : base()
        {
            InitializeComponent();

            // The tree must exist before it is handed to DropDownControl.
            CreateTreeView();
            this.DropDownControl = m_treeView;

            this.SelectedIndexChanged += new EventHandler(cmbCustomDropDown_SelectedIndexChanged);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void CreateTreeView()
        {
            m_treeView = new TreeView()
            {
                BorderStyle = BorderStyle.None,
                CheckBoxes = false,
                FullRowSelect = false,
                HideSelection = false,
                HotTracking = true,
                LabelEdit = false,
                Scrollable = true,
                ShowLines = true,
                ShowPlusMinus = true,
                ShowRootLines = true,
            };

            m_treeView.AfterSelect += new TreeViewEventHandler(m_treeView_AfterSelect);
            m_treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(m_treeView_KeyDown);
            m_treeView.AfterExpand += new TreeViewEventHandler(m_treeView_AfterExpand);
        }

        /// <summary>
        /// When the change starts in the combo, an item that is not a feature layer (the workspace
        /// entry or a group) is replaced by Items[0]. Setting SelectedItem here can raise this
        /// handler again, so SelectedLayerChanged may fire more than once for one user action.
        /// </summary>
        void cmbCustomDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isTreeViewEvent && this.SelectedItem is DisplayedItem)
            {
                DisplayedItem item = (DisplayedItem)this.SelectedItem;

                if (!(item.Layer is IFeatureLayer))
                {
                    item = (DisplayedItem)this.Items[0];
                    this.SelectedItem = item;
                }

                if (m_treeView != null)
                {
                    // Find matches node keys, which are layer names, at every depth; comparing Tag
                    // by reference picks the exact node when several layers share a name, and null
                    // clears the tree selection if none matches.
                    m_treeView.SelectedNode = m_treeView.Nodes.Find(item.Name, true).FirstOrDefault(l => l.Tag == item);
                }
            }

            if (SelectedLayerChanged != null)
            {
                SelectedLayerChanged(sender, e);
            }
        }

        void m_treeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                HideCustomDropDown();
            }
        }

        /// <summary>
        /// Composite nodes cannot become the selection: the tree is moved back to the node of the
        /// current item. Only a mouse pick closes the drop-down, so arrow-key navigation keeps it
        /// open.
        /// </summary>
        void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!m_isTreeViewEvent)
            {
                try
                {
                    m_isTreeViewEvent = true;

                    // The cast relies on every node Tag being a DisplayedItem, as RefillTreeView
                    // and AddSublayers set them.
                    if (!(((DisplayedItem)e.Node.Tag).Layer is ICompositeLayer))
                    {
                        this.SelectedItem = e.Node.Tag;
                    }
                    else
                    {
                        DisplayedItem item = (DisplayedItem)this.SelectedItem;
                        if (item != null)
                        {
                            m_treeView.Nodes.Find(item.Name, true).FirstOrDefault(l => l.Tag == item);
                            // Setting SelectedNode raises AfterSelect again, but the guard is true
                            // and the action is not ByMouse, so that nested call does nothing.
                            m_treeView.SelectedNode = m_treeView.Nodes.Find(item.Name, true).FirstOrDefault(l => l.Tag == item);
                        }
                        else
                        {
                            m_treeView.SelectedNode = null;
                        }
                    }
                }
                finally
                {
                    m_isTreeViewEvent = false;
                }
            }

            if (e.Action == TreeViewAction.ByMouse)
            {
                this.HideCustomDropDown();
            }
        }

        void m_treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            AutoAdjustCustomDropDownControl();
        }

        /// <summary>
        /// Focus is restored from a 10 ms timer so it happens after the drop-down has closed; the
        /// timer disables itself after one tick.
        /// </summary>
        private void HideCustomDropDown()
        {
            if (this.IsDroppedDown)
            {
                this.HideDropDown();

                if (m_timerAutoFocus == null)
                {
                    m_timerAutoFocus = new System.Windows.Forms.Timer() { Interval = 10 };
                    m_timerAutoFocus.Tick += new EventHandler((sender, e) =>
                    {
                        if (!this.Focused)
                        {
                            this.Focus();
                        }

                        m_timerAutoFocus.Enabled = false;
                    });
                }

                m_timerAutoFocus.Enabled = true;
            }
        }

        /// <summary>
        /// Walks only visible nodes, meaning roots plus children of expanded nodes. Each node's
        /// width is 25 + Indent × Level + text width; for example Indent 19, level 2 and text 80
        /// give 25 + 38 + 80 = 143. Heights of visible nodes are summed.
        /// </summary>
        private void AutoAdjustCustomDropDownControl()
        {
            if (m_treeView != null)
            {
                TreeNodeCollection nodeCollection = m_treeView.Nodes;

                using (System.Drawing.Graphics localGraphics = m_treeView.CreateGraphics())
                {
                    float maxWidth = 0, maxHeight = 0;
                    // Declared before assignment so the lambda can call itself for nested levels.
                    Action<TreeNodeCollection> calculate=null;

                    calculate=new Action<TreeNodeCollection>((TreeNodeCollection nc) =>
                    {
                        foreach (TreeNode node in nc)
                        {
                            System.Drawing.SizeF bounds = localGraphics.MeasureString(node.Text, node.NodeFont == null ? m_treeView.Font : node.NodeFont);

                            float width = 25 + m_treeView.Indent * node.Level + bounds.Width;
                            maxWidth = Math.Max(width, maxWidth);

                            maxHeight += node.Bounds.Height;

                            if (node.IsExpanded)
                            {
                                calculate(node.Nodes);
                            }
                        }
                    });

                    calculate(nodeCollection);

                    // Scroll bar sizes are added so the content does not need scrolling inside the
                    // drop-down.
                    maxWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;
                    maxHeight = maxHeight + SystemInformation.HorizontalScrollBarHeight;

                    // Width never drops below the current DropSize width or the control width, so
                    // it only grows; height is set exactly and may shrink.
                    int newWidth = Math.Max((int)maxWidth, this.DropSize.Width);
                    newWidth = Math.Max(newWidth, this.Width);
                    int newHeight = (int)maxHeight;

                    m_treeView.SetBounds(0, 0, newWidth, newHeight, BoundsSpecified.Size);

                    this.DropSize = new System.Drawing.Size(newWidth, newHeight);
                }
            }
        }

        /// <summary>
        /// Clears and refills the tree and Items in step. The workspace entry is added first so it
        /// is always index 0 when present.
        /// </summary>
        private void RefillTreeView()
        {
            ClearTreeView();

            m_treeView.BeginUpdate();

            if (m_includeWorkspaceOption)
            {
                string name = "<" + Properties.Resources.FROM_WORKSPACE + ">";
                DisplayedItem newItem = new DisplayedItem()
                {
                    Name = name,
                    Layer = null,
                };
                m_treeView.Nodes.Add(name, name).Tag = newItem;
                this.Items.Add(newItem);
            }

            if (m_map != null)
            {
                for (int i = 0; i < m_map.LayerCount; i++)
                {
                    ILayer layer = m_map.get_Layer(i);

                    // Accepts feature layers whose FeatureClass is not null, and composite layers;
                    // any other layer type is skipped.
                    if ((layer is IFeatureLayer || layer is ICompositeLayer) && ((layer as IFeatureLayer) == null || (layer as IFeatureLayer).FeatureClass != null))
                    {
                        if (m_geometryType != esriGeometryType.esriGeometryAny)
                        {
                            IFeatureLayer fl = layer as IFeatureLayer;

                            if (fl != null && fl.FeatureClass.ShapeType != m_geometryType)
                            {
                                continue;
                            }
                        }

                        DisplayedItem newItem = new DisplayedItem()
                        {
                            Name = layer.Name,
                            Layer = layer,
                        };

                        TreeNode groupLayerNode = m_treeView.Nodes.Add(layer.Name, layer.Name);
                        groupLayerNode.Tag = newItem;

                        this.Items.Add(newItem);

                        ICompositeLayer groupLayer = layer as ICompositeLayer;
                        if (groupLayer != null)
                        {
                            AddSublayers(groupLayer, groupLayerNode);
                        }
                    }
                }
            }

            // Collapsing leaves only root nodes visible, so the size computed below covers the top
            // level alone.
            m_treeView.CollapseAll();

            m_treeView.EndUpdate();

            this.AutoAdjustControl(true, false, true);

            // Clamps to 1–100; for example 0 items give 1 and 150 items give 100.
            this.MaxDropDownItems = Math.Max(1, Math.Min(100, this.Items.Count));

            AutoAdjustCustomDropDownControl();
        }

        /// <summary>
        /// Applies the same type and geometry filter at each nesting level, adding child nodes
        /// under their group node while Items receives every entry as a flat list in depth-first
        /// order.
        /// </summary>
        private void AddSublayers(ICompositeLayer groupLayer, TreeNode groupLayerNode)
        {
            for (int j = 0; j < groupLayer.Count; j++)
            {
                ILayer sublayer = groupLayer.get_Layer(j);

                if ((sublayer is IFeatureLayer || sublayer is ICompositeLayer) && ((sublayer as IFeatureLayer) == null || (sublayer as IFeatureLayer).FeatureClass != null))
                {
                    if (m_geometryType != esriGeometryType.esriGeometryAny)
                    {
                        IFeatureLayer fl = sublayer as IFeatureLayer;

                        if (fl != null && fl.FeatureClass.ShapeType != m_geometryType)
                        {
                            continue;
                        }
                    }

                    DisplayedItem newLayerItem = new DisplayedItem()
                    {
                        Name = sublayer.Name,
                        Layer = sublayer,
                    };

                    TreeNode newSubLayerNode = groupLayerNode.Nodes.Add(sublayer.Name, sublayer.Name);
                    newSubLayerNode.Tag = newLayerItem;
                    this.Items.Add(newLayerItem);

                    ICompositeLayer groupSubLayer = sublayer as ICompositeLayer;
                    if (groupSubLayer != null)
                    {
                        AddSublayers(groupSubLayer, newSubLayerNode);
                    }
                }
            }
        }

        /// <summary>
        /// Both collections are cleared together so node Tags and Items never refer to different
        /// sets.
        /// </summary>
        private void ClearTreeView()
        {
            m_treeView.Nodes.Clear();
            Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The single object shared by a tree node's Tag and a combo entry; ToString supplies the
        /// text the combo shows.
        /// </summary>
        private class DisplayedItem
        {
            public ILayer Layer { get; set; }

            public string Name { get; set; }

            public override string ToString()
            {
                return this.Name;
            }
        }
    }
}
