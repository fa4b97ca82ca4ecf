/*
 * Dialog that lists the workspaces found in the focus map as a tree built from their path names
 * and returns the one the user picks. ModelWorkspace must be set before FocusMap, because the
 * FocusMap setter passes it to CartoUtils.GetWorkspaces and fills the tree at once. Each PathName
 * is split into a ParseTreeNode hierarchy, and chains of single-child nodes without a workspace
 * are collapsed. The result is then copied into the TreeView, with each node's Tag holding its
 * workspace or null. Start Editing accepts only a node that carries a workspace.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Base
{
   /// <summary>
   /// Dialog for selecting a workspace to edit.
   /// </summary>
   public sealed partial class WorkspaceToEditDialog : StandardApplicationDialog
   {
      /// <summary>
      /// Path-segment tree node; children are kept both in order and by name, and a workspace is
      /// attached only to the node where a workspace's path ends.
      /// </summary>
      private class ParseTreeNode
      {
         private static readonly char[] PATH_SEPARATORS = new[] {'/', '\\', ':'};

         private readonly Dictionary<string, ParseTreeNode> m_childrenByName = new Dictionary<string, ParseTreeNode>();

         public ParseTreeNode(string name)
         {
            Name = name;
            Children = new List<ParseTreeNode>();
         }

         public string Name { get; set; }

         public string FullName { get; set; }

         public List<ParseTreeNode> Children { get; private set; }

         public IWorkspace Workspace { get; set; }

         public void AddChild(ParseTreeNode node)
         {
            // A child whose name is already used is ignored, so the first node with that name
            // stays.
            if (!m_childrenByName.ContainsKey(node.Name))
            {
               Children.Add(node);
               m_childrenByName[node.Name] = node;
            }
         }

         public ParseTreeNode this[string name]
         {
            get
            {
               ParseTreeNode res;
               // Returns null for an unknown name instead of throwing, which AddValuesToNode uses
               // to detect a new segment.
               m_childrenByName.TryGetValue(name, out res);
               return res;
            }
         }

         public void RemovePureIntermediateNodes()
         {
            // Collapses a named node that has one child and no workspace into that child. With
            // siblings under "X", node "y" (FullName "X/y") and its only child "z" (FullName
            // "X/y/z") give lastIndex 2, so the merged node gets Name "y/z" and FullName "X/y/z".
            // The recursion repeats this until a node branches or holds a workspace. The unnamed
            // root is never merged itself.
            if (!string.IsNullOrEmpty(Name) && Children.Count == 1 && Workspace == null)
            {
               var child = Children[0];

               Workspace = child.Workspace;
               Children = child.Children;

               var lastIndex = FullName.LastIndexOf(Name);
               Name = child.FullName.Substring(lastIndex);
               FullName = child.FullName;

               RemovePureIntermediateNodes();
            }
            else
            {
               foreach (var child in Children)
               {
                  child.RemovePureIntermediateNodes();
               }
            }
         }

         public static ParseTreeNode AddValuesToNode(ParseTreeNode node, string pathToParse, int currentIndex)
         {
            ParseTreeNode childNode = null;
            // Segments end at the next '/', '\\' or ':' after currentIndex, or at the end of the
            // string.
            var endIndex = pathToParse.IndexOfAny(PATH_SEPARATORS, currentIndex);
            if (endIndex < 0)
            {
               endIndex = pathToParse.Length;
            }

            var nodeName = pathToParse.Substring(currentIndex, endIndex - currentIndex);
            // An empty segment, such as the "\\" right after ':' in "C:\\data", keeps the current
            // node, so that path gives C then data with no empty level.
            if (string.IsNullOrEmpty(nodeName))
            {
               childNode = node;
            }
            else
            {
               childNode = node[nodeName];
               if (childNode == null)
               {
                  childNode = new ParseTreeNode(nodeName){FullName = pathToParse.Substring(0, endIndex)};
                  node.AddChild(childNode);
               }
            }

            // Recursion stops at the last segment or when a separator is the final character. For
            // "C:\\data\\" (length 8) the separator at 7 is not below 7, so the data node is
            // returned.
            if (endIndex < pathToParse.Length - 1)
            {
               return AddValuesToNode(childNode, pathToParse, endIndex + 1);
            }

            return childNode;
         }
      }

      private IMap m_focusMap;

      /// <summary>
      /// Initializes a new instance of the <see cref="WorkspaceToEditDialog"/> class.
      /// </summary>
      public WorkspaceToEditDialog()
      {
         InitializeComponent();

         DialogHelpCode = FogHelpCodes.ExternalEditingDialog;
      }

      public IWorkspace SelectedWorkspace { get; private set; }

      /// <summary>
      /// Gets or sets the model workspace.
      /// </summary>
      /// <value>The model workspace.</value>
      public IWorkspace ModelWorkspace { get; set; }

      /// <summary>
      /// Gets a value indicating whether to show editor toolbar.
      /// </summary>
      /// <value><c>true</c> if [show editing tools]; otherwise, <c>false</c>.</value>
      public bool ShowEditorToolbar
      {
         get { return chkShowEditorTools.Checked; }
      }

      /// <summary>
      /// Gets or sets the focus map.
      /// </summary>
      /// <value>The focus map.</value>
      public IMap FocusMap
      {
         get { return m_focusMap; }

         set
         {
            m_focusMap = value;

            // A null map leaves the current tree as it is.
            if (m_focusMap != null)
            {
               var availableWorkspaces = CartoUtils.GetWorkspaces(m_focusMap, ModelWorkspace);
               FillTree(availableWorkspaces);
            }
         }
      }

      private void FillTree(IEnumerable<IWorkspace> workspaces)
      {
         // The unnamed root is never merged, so each distinct first segment stays a separate
         // top-level entry.
         var rootNode = new ParseTreeNode(string.Empty);

         foreach (var workspace in workspaces)
         {
            var fullPathToParse = workspace.PathName;

            var node = ParseTreeNode.AddValuesToNode(rootNode, fullPathToParse, 0);
            // A repeated PathName reaches the same end node, so the later workspace replaces the
            // earlier one.
            node.Workspace = workspace;
         }

         rootNode.RemovePureIntermediateNodes();

         tvWorkspaces.Nodes.Clear();

         foreach (var child in rootNode.Children)
         {
            // Top-level entries show FullName and deeper ones show only Name. So "C:\\data\\a.gdb"
            // and "C:\\data\\b.gdb" appear as "C:\\data" with children "a.gdb" and "b.gdb".
            AddNodeToTree(child, tvWorkspaces.Nodes, true);
         }

         // Sorting after the fill orders siblings by their text.
         tvWorkspaces.Sort();
         tvWorkspaces.ExpandAll();
      }

      private void AddNodeToTree(ParseTreeNode parsedNode, TreeNodeCollection nodeCollection, bool useFullPath)
      {
         var tvNode = nodeCollection.Add(useFullPath ? parsedNode.FullName : parsedNode.Name);
         // Pure path nodes get a null Tag, which GetSelectedWorkspace reports as no workspace.
         tvNode.Tag = parsedNode.Workspace;

         foreach (var childParsedNode in parsedNode.Children)
         {
            AddNodeToTree(childParsedNode, tvNode.Nodes, false);
         }
      }

      private IWorkspace GetSelectedWorkspace()
      {
         if (tvWorkspaces.SelectedNode == null)
         {
            return null;
         }
         return tvWorkspaces.SelectedNode.Tag as IWorkspace;
      }

      #region Event handlers

      private void btnStartEditing_Click(object sender, EventArgs e)
      {
         // Null when nothing is selected or the node is only a path segment; the dialog then stays
         // open and shows a prompt.
         SelectedWorkspace = GetSelectedWorkspace();
         if (SelectedWorkspace == null)
         {
            this.ShowMessage(Resources.SELECT_NODE_WITH_WORKSPACE, Resources.EDITING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
         }

         DialogResult = DialogResult.OK;
         Close();
      }

      private void btnClose_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }

      private void btnHelp_Click(object sender, EventArgs e)
      {
         ShowHelp();
      }

      #endregion
   }
}
