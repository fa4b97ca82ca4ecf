/*
 * Implements a combo box whose drop-down is a tree of group filters: "(All)", an optional
 * "(Selection)", meta groups in angle brackets with their member groups as children, then the
 * groups that belong to no meta group. Every tree node's Tag and the matching combo Items entry
 * hold the same DisplayedItem, and Items is filled in the tree's pre-order, so selection can be
 * mirrored either way. m_isTreeViewEvent stops a selection made in the tree from being pushed back
 * into the tree. Assigning GroupFilterCollection rebuilds everything, so SupportsSelection must be
 * set before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.HystemExtran7.GroupFiltering.Controls
{
   public class He7GroupFilterControl : CustomComboBox
   {
      /// <summary>
      /// Pairs a filter with its shown text; ToString returns Name so the combo displays it, and
      /// the same instance is stored in both lists so nodes can be matched by reference.
      /// </summary>
      private class DisplayedItem
      {
         public IHe7GenericGroupFilter GroupItem
         {
            get;
            set;
         }


         public string Name
         {
            get;
            set;
         }
         public override string ToString()
         {
            return Name;
         }
      }


      private TreeView m_treeView;

      private Timer m_timerAutoFocus;
      /// <summary>
      /// True only while AfterSelect copies the tree selection into SelectedItem, so the resulting
      /// SelectedIndexChanged does not set the tree node again.
      /// </summary>
      private bool m_isTreeViewEvent;

      private IHe7MetaGroupFilterCollection m_metaGroupFilterCollection;

      /// <summary>
      /// A public delegate field, raised after every selection change, whether it came from code,
      /// the combo or the tree.
      /// </summary>
      public EventHandler SelectedGroupChanged;

      private IContainer components;

      public He7GroupFilterControl()
      {
         InitializeComponent();
         CreateTreeView();
         DropDownControl = m_treeView;
         SelectedIndexChanged += cmbCustomDropDown_SelectedIndexChanged;
      }

      /// <summary>
      /// Only read while the lists are rebuilt; changing it later has no effect until
      /// GroupFilterCollection is assigned again.
      /// </summary>
      public bool SupportsSelection {
         get;
         set;
      }

      public IHe7GenericGroupFilter SelectedGroup
      {
         get { return (SelectedItem as DisplayedItem)?.GroupItem; }
      }

      /// <summary>
      /// Index 0 is always "(All)", so null means no filter is chosen.
      /// </summary>
      public override string Text
      {
         get
         {
            if (Items.Count == 0 
                  || SelectedIndex == 0)
            {
               return null;
            }
            return base.Text;
         }

         // The first item whose Name matches wins; meta groups must be given with their angle
         // brackets, e.g. "<Pumps>". An unknown name falls back to "(All)".
         set
         {
            
            foreach (DisplayedItem item in Items)
            {
               if (item.Name == value)
               {
                  SelectedItem = item;
                  return;
               }
            }

            if (Items.Count > 0)
            {
               SelectedIndex = 0;
            }
         }
      }

      /// <summary>
      /// The window takes the shown text as its caption; with "(All)" selected Text reads null,
      /// which a window caption cannot be (Mono's X11 backend throws), so it gets an empty one.
      /// </summary>
      protected override CreateParams CreateParams
      {
         get
         {
            CreateParams cp = base.CreateParams;
            cp.Caption = cp.Caption ?? string.Empty;
            return cp;
         }
      }

      protected override void OnPaint(PaintEventArgs pe)
      {
         base.OnPaint(pe);
      }


      public IHe7MetaGroupFilterCollection GroupFilterCollection
      {
         get { return m_metaGroupFilterCollection; }
         // Null clears both lists and leaves them empty.
         set
         {
            m_metaGroupFilterCollection = value;
            RefillTreeView();
         }
      }

      /// <summary>
      /// Index 1 is "(Selection)" only because the rebuild adds it second when SupportsSelection is
      /// true; false selects "(All)".
      /// </summary>
      public void SetToSelection(bool selectionEnabled)
      {
         if (!SupportsSelection)
         {
            throw new InvalidOperationException("Combox does not support selection");
         }

         SelectedIndex = selectionEnabled ? 1 : 0;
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

         m_treeView.AfterSelect += m_treeView_AfterSelect;
         m_treeView.KeyDown += m_treeView_KeyDown;
         m_treeView.AfterExpand += m_treeView_AfterExpand;
      }

      /// <summary>
      /// Clears first so repeated assignments do not duplicate entries; List.Sort uses the default
      /// comparer, so the filter types must be comparable or sorting throws.
      /// </summary>
      private void RefillTreeView()
      {
         ClearTreeView();

         if (m_metaGroupFilterCollection == null)
         {
            return;
         }

         m_treeView.BeginUpdate();

         {
            He7FilterAll allFilter = new He7FilterAll("(" + Resources.ALL + ")");

            DisplayedItem item = new DisplayedItem()
            {
               Name = allFilter.Name,
               GroupItem = allFilter,
            };
            // The node key is the display name, which cmbCustomDropDown_SelectedIndexChanged later
            // searches with Nodes.Find.
            m_treeView.Nodes.Add(item.Name, item.Name).Tag = item;
            Items.Add(item);
         }

         if (SupportsSelection)
         {
            He7FilterSelected allFilter = new He7FilterSelected("(" + Resources.SELECTION + ")");

            DisplayedItem item = new DisplayedItem()
            {
               Name = allFilter.Name,
               GroupItem = allFilter,
            };
            m_treeView.Nodes.Add(item.Name, item.Name).Tag = item;
            Items.Add(item);
         }

         {
            List<IHe7MetaGroupFilter> filterCollection = m_metaGroupFilterCollection.MetaGroups.ToList();
            filterCollection.Sort();
            foreach (IHe7MetaGroupFilter groupFilter in filterCollection)
            {
               DisplayedItem item = new DisplayedItem()
               {
                  GroupItem = groupFilter,
                  Name = "<" + groupFilter.Name + ">",
               };

               var node = m_treeView.Nodes.Add(item.Name, item.Name);
               node.Tag = item;
               Items.Add(item);
               {
                  List<IHe7GroupFilter> innerFilterCollection = groupFilter.Groups.ToList();
                  innerFilterCollection.Sort();
                  foreach (IHe7GroupFilter innerGroupFilter in innerFilterCollection)
                  {
                     DisplayedItem innerItem = new DisplayedItem()
                     {
                        GroupItem = innerGroupFilter,
                        Name = innerGroupFilter.Name,
                     };
                     node.Nodes.Add(innerItem.Name, innerItem.Name).Tag = innerItem;
                     Items.Add(innerItem);
                  }
               }
            }
         }


         {
            List<IHe7GroupFilter> filterCollection = m_metaGroupFilterCollection.GroupsNotContainedInAnyMetaGroup.ToList();
            filterCollection.Sort();
            foreach (IHe7GroupFilter groupFilter in filterCollection)
            {
               DisplayedItem item = new DisplayedItem()
               {
                  GroupItem = groupFilter,
                  Name = groupFilter.Name,
               };

               m_treeView.Nodes.Add(item.Name, item.Name).Tag = item;
               Items.Add(item);
            }
         }

         // Collapsing leaves only top-level nodes visible, so the following size calculation
         // counts only those.
         m_treeView.CollapseAll();
         m_treeView.EndUpdate();

         AutoAdjustControl(true, false, true);
         // Counts meta groups plus ungrouped groups, clamped to 1–100, e.g. 0 groups gives 1 and
         // 150 gives 100; the fixed entries and child groups are not counted.
         MaxDropDownItems = Math.Max(1, Math.Min(
            100,
            m_metaGroupFilterCollection.MetaGroups.Count() + m_metaGroupFilterCollection.GroupsNotContainedInAnyMetaGroup.Count()
            ));

         AutoAdjustCustomDropDownControl();
      }

      private void ClearTreeView()
      {
         m_treeView.Nodes.Clear();
         Items.Clear();
      }

      /// <summary>
      /// Sizes the drop-down to its visible nodes: height is the sum of their heights, width the
      /// widest of 25 + Indent × Level + text width, e.g. Indent 19, level 1, text 60 gives 104.
      /// Scroll bar sizes are added, and the width never drops below the previous DropSize width or
      /// the control width, so it only grows.
      /// </summary>
      private void AutoAdjustCustomDropDownControl()
      {
         if (m_treeView != null)
         {
            TreeNodeCollection nodes = m_treeView.Nodes;
            using (Graphics localGraphics = m_treeView.CreateGraphics())
            {
               float maxWidth = 0;
               float maxHeight = 0;
               Action<TreeNodeCollection> calculate = null;
               calculate = (nodeCollection) =>
               {
                  foreach (TreeNode child in nodeCollection)
                  {
                     // Children of collapsed nodes report not visible and add no size, though the
                     // recursion still walks them.
                     if (!child.IsVisible)
                     {
                        continue;
                     }

                     SizeF mesuredString = localGraphics.MeasureString(child.Text, child.NodeFont ?? m_treeView.Font);
                     var width = 25 + m_treeView.Indent * child.Level + mesuredString.Width;
                     maxWidth = Math.Max(width, maxWidth);
                     maxHeight += child.Bounds.Height;

                     calculate(child.Nodes);
                  }
               };
               calculate(nodes);
               maxWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;
               maxHeight = maxHeight + SystemInformation.HorizontalScrollBarHeight;
               var width1 = Math.Max((int)maxWidth, DropSize.Width);
               width1 = Math.Max(width1, Width);
               var height = (int)maxHeight;
               m_treeView.SetBounds(0, 0, width1, height, BoundsSpecified.Size);
               DropSize = new Size(width1, height);
            }
         }
      }

      /// <summary>
      /// Enter closes the drop-down after keyboard navigation, which otherwise keeps it open.
      /// </summary>
      private void m_treeView_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
         {
            this.HideCustomDropDown();
         }
      }

      /// <summary>
      /// Mirrors the tree selection into the combo; only mouse selections close the drop-down, so
      /// arrow keys can move through the tree while it stays open.
      /// </summary>
      private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
      {
         if (m_isTreeViewEvent == false)
         {
            m_isTreeViewEvent = true;
            try
            {
               SelectedItem = e.Node.Tag;
            }
            finally
            {
               m_isTreeViewEvent = false;
            }
         }

          if (e.Action == TreeViewAction.ByMouse)
         {
            HideCustomDropDown();
         }
      }

      /// <summary>
      /// Expanding a node makes its children visible, so the drop-down is resized to fit them.
      /// </summary>
      private void m_treeView_AfterExpand(object sender, TreeViewEventArgs e)
      {
         this.AutoAdjustCustomDropDownControl();
      }

      /// <summary>
      /// For changes not made through the tree, the node is found by key across all levels and then
      /// by Tag reference, since names can repeat; if none matches, SelectedNode becomes null.
      /// </summary>
      private void cmbCustomDropDown_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (m_isTreeViewEvent == false
               && SelectedItem is DisplayedItem)
         {
            DisplayedItem selectedItem = (DisplayedItem)SelectedItem;

            if (m_treeView != null)
            {
               m_treeView.SelectedNode = m_treeView.Nodes.Find(selectedItem.Name, true).FirstOrDefault(n => n.Tag == selectedItem);
            }
         }

         SelectedGroupChanged?.Invoke(sender, e);
      }

      /// <summary>
      /// Hides the drop-down and then returns focus to the combo through a timer created once and
      /// reused. Each 10 ms tick calls Focus only while the control lacks focus, and stops the
      /// timer after doing so.
      /// </summary>
      private void HideCustomDropDown()
      {
         if (this.IsDroppedDown == true)
         {
            this.HideDropDown();
            if (m_timerAutoFocus == null)
            {
               m_timerAutoFocus = new Timer()
               {
                  Interval = 10
               };
               m_timerAutoFocus.Tick += (object sender, EventArgs e) =>
                  {
                     if (!Focused)
                     {
                        this.Focus();
                        m_timerAutoFocus.Enabled = false;
                     }
                  };
            }
            m_timerAutoFocus.Enabled = true;
         }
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
   }
}
