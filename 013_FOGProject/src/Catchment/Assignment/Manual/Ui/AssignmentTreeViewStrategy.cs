/*
 * Keeps a WinForms TreeView in step with a collection of manual assignment components: sources
 * become root nodes and their targets become child nodes, each keyed by element internal name and
 * ID, with the component stored in Tag. After Initialize, collection Changed events add, replace,
 * remove or clear nodes. User check-box changes flow back into each target's Assignment.IsAssigned
 * and cascade to children and parent. Warnings from component Errors go through WarningStrategy,
 * and TreeViewModified tells listeners the node set changed. Tree, AssignmentGroupCollection and
 * WarningStrategy must be set before Initialize; Dispose detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.Catchment.Assignment.Manual.Ui
{
    internal class AssignmentTreeViewStrategy : IDisposable
    {
        public TreeView Tree
        {
            get;
            set;
        }

        public IManualAssignmentSourceComponentCollection AssignmentGroupCollection
        {
            get;
            set;
        }

        public IWarningReportingStrategy WarningStrategy
        {
            get;
            set;
        }

        /// <summary>
        /// Receives the clicked node's component after a left click on the node label; while null,
        /// clicks are ignored.
        /// </summary>
        public Action<IManualAssignmentComponent> NodeClick
        {
            get;
            set;
        }

        /// <summary>
        /// Subscribes once per call, so calling it twice doubles every handler; Tree and
        /// AssignmentGroupCollection must already be set.
        /// </summary>
        public void Initialize()
        {
            Tree.NodeMouseClick += OnNodeMouseClick;
            Tree.AfterCheck += AfterTreeNodeCheckBoxChecked;
            AssignmentGroupCollection.Changed += OnAssignmentGroupCollectionChanged;
        }

        public bool IsEmpty => Tree.Nodes.Count == 0;

        public event EventHandler TreeViewModified;

        private void OnTreeViewModified()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invoke.
            var tvm = TreeViewModified;
            tvm?.Invoke(Tree, EventArgs.Empty);
        }

        private void OnAssignmentGroupCollectionChanged(object sender, ManualAssignmentChangedEventArgs e)
        {
            // Detached while the tree is rebuilt so Checked values set during insertion neither
            // write back to IsAssigned nor cascade to children; the finally block reattaches it
            // even after an error.
            Tree.AfterCheck -= AfterTreeNodeCheckBoxChecked;
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangeAction.AddRange:
                        AddAssignmentComponents(e);
                        break;
                    case NotifyCollectionChangeAction.AddSingle:
                    case NotifyCollectionChangeAction.Replace:
                        AddAssignmentComponent(e);
                        break;
                    case NotifyCollectionChangeAction.Remove:
                        RemoveAssignmentComponent(e);
                        break;
                    case NotifyCollectionChangeAction.Reset:
                        CleanAssignmentComponents();
                        break;
                    // Any other action leaves the tree as it is.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from these steps, including those AddAssignmentComponent throws
                // for an item at the wrong level, is shown to the user instead of propagating.
                CommonUtils.ShowErrorMessage(Tree, ex.ToString());
            }
            finally
            {
                Tree.AfterCheck += AfterTreeNodeCheckBoxChecked;
            }
        }

        private void AddAssignmentComponents(ManualAssignmentChangedEventArgs e)
        {
            if (e == null) return;
            // Only the first item decides the level for the whole batch: a non-target goes to the
            // roots, and a target goes under the root node keyed by its source.
            var first = e.NewItems.FirstOrDefault();
            if (first == null) return;
            TreeNode parent = null;
            TreeNodeCollection collection = null;
            if (!(first is IManualAssignmentTarget))
                collection = Tree.Nodes;
            else
            {
                var key = GetNodeKey(((IManualAssignmentTarget)first).AssignmentSource);
                // The string indexer searches only root nodes, so sources must sit at the top
                // level; if the source has no node, collection stays null and the batch is
                // dropped.
                parent = Tree.Nodes[key];
                if (parent != null)
                    collection = parent.Nodes;
            }
            if (collection != null)
                PopulateTreeView(parent, e.NewItems, collection);
            if (Tree.Nodes.Count > 0)
            {
                // The last root node is expanded and scrolled into view so the newest source is
                // visible.
                var last = Tree.Nodes[Tree.Nodes.Count - 1];
                var text = last.Text;
                last.Text = text;
                last.Expand();
                last.EnsureVisible();
            }
            OnTreeViewModified();
        }

        /// <summary>
        /// Handles AddSingle and Replace by inserting the single NewItem. If no node exists for its key or for
        /// its source's key, the item must be a source and becomes a root; otherwise it must be a
        /// target. Any other combination throws, and the collection-changed handler shows that as
        /// an error message.
        /// </summary>
        private void AddAssignmentComponent(ManualAssignmentChangedEventArgs e)
        {
            if (e == null || e.NewItem == null)
                return;
            var item = e.NewItem;
            var key = GetNodeKey(item);
            var isTarget = item is IManualAssignmentTarget;
            var source = isTarget ? ((IManualAssignmentTarget) item).AssignmentSource : null;
            // For a target, parent is its source's root node; for anything else, parent is an
            // existing root with the same key, so a source whose key is already shown counts as
            // non-root and throws below.
            var parent = source == null ? Tree.Nodes[key] : Tree.Nodes[GetNodeKey(source)];
            var isRoot = parent == null;
            if (isRoot && !(e.NewItem is IManualAssignmentSource))
                throw new ArgumentOutOfRangeException(nameof(e), @"New item is supposed to be source");
            if (!isRoot && !(e.NewItem is IManualAssignmentTarget))
                throw new ArgumentOutOfRangeException(nameof(e), @"New item is supposed to be target");
            // Errors are reported on insertion whatever the check state; UpdateAllWarnings later
            // keeps only the errors of checked nodes.
            foreach (var error in item.Errors)
            {
                WarningStrategy.AddWarning(error.ErrorText);
            }
            if (isRoot)
            {
                var source2 = (IManualAssignmentSource) e.NewItem;
                parent = CreateTreeNode(key, null ,e.NewItem);
                Tree.Nodes.Add(parent);
                // The new root's own targets are inserted beneath it in the same call.
                PopulateTreeView(parent, source2.AssignmentTargets);
            }
            else
            {
                var connection = ((IManualAssignmentTarget) e.NewItem).Assignment;
                var node = CreateTreeNode(key, connection, e.NewItem);
                parent.Nodes.Add(node);
                // A checked new target marks its source checked; an unchecked one never clears it.
                parent.Checked |= node.Checked;
                // Reassigned so the expand and scroll below act on the new target rather than its
                // source.
                parent = node;
            }
            parent.ExpandAll();
            parent.EnsureVisible();
            OnTreeViewModified();
        }

        private void PopulateTreeView(
            TreeNode parentTreeNode,
            IEnumerable<IManualAssignmentComponent> assignmentComponents,
            TreeNodeCollection treeNodeCollectionToExtend = null)
        {
            // Null or empty input adds nothing and leaves the parent's check state untouched.
            if (assignmentComponents == null || !assignmentComponents.Any()) return;
            if (treeNodeCollectionToExtend == null)
                treeNodeCollectionToExtend = parentTreeNode.Nodes;
            foreach (var assignmentComponent in assignmentComponents)
            {
                var nodeName = GetNodeKey(assignmentComponent);
                // Components whose key already exists in the collection are skipped, so repeating
                // a batch adds no duplicate nodes and reports no warnings twice.
                if (treeNodeCollectionToExtend.ContainsKey(nodeName) == false)
                {
                    var assignment = assignmentComponent is IManualAssignmentTarget ? ((IManualAssignmentTarget)assignmentComponent).Assignment : null;
                    var newTreeNode = CreateTreeNode(nodeName, assignment, assignmentComponent);
                    treeNodeCollectionToExtend.Add(newTreeNode);
                    foreach (var error in assignmentComponent.Errors)
                    {
                        WarningStrategy.AddWarning(error.ErrorText);
                    }
                    if (parentTreeNode != null)
                        parentTreeNode.Checked |= newTreeNode.Checked;
                    if (assignmentComponent is IManualAssignmentSource)
                    {
                        // Sources recurse into their targets, giving a two-level tree when called
                        // on the root collection.
                        PopulateTreeView(newTreeNode, ((IManualAssignmentSource)assignmentComponent).AssignmentTargets);
                    }
                }
            }
        }

        private TreeNode CreateTreeNode(string key, IFogRunoffSourceAssignment connection, IManualAssignmentComponent assignmentComponent)
        {
            var isLocked = false;
            // A connection with any status but Modified carries its own lock flag; otherwise, for
            // elements other than connection points, the catchment model is asked whether the
            // source is locked.
            if (connection != null && connection.Status != FogRowStatuses.Modified)
            {
                isLocked = connection.IsLocked;
            }
            else if (assignmentComponent.Element.InternalName != StructureConstants.ConnectionPoints.ELEMENT_NAME)
            {
                var idOfConnectedSource = assignmentComponent.Name.Id;
                var assignmentComponentElement = assignmentComponent.Element;
                if(idOfConnectedSource != null && assignmentComponentElement != null)
                {
                    var currentStructure = assignmentComponent.Element.Structure;
                    isLocked = currentStructure != null && currentStructure.Catchment.CatchmentModel.IsSourceLocked(assignmentComponentElement, idOfConnectedSource);
                }
            }
            // Locked nodes show the locked postfix after the ID; the check box mirrors IsAssigned
            // and stays clear when there is no connection.
            var resultNode = new TreeNode
            {
                Name = key,
                Text = isLocked ? $@"{assignmentComponent.ID} {Common.Properties.Resources.MANUAL_ASSIGNMENT_LOCKED_POSTFIX}" : assignmentComponent.ID,
                Checked = connection != null && connection.IsAssigned
            };
            if (connection != null && connection.Status == FogRowStatuses.Modified)
            {
                // Modified connections are drawn green to mark them apart from the rest.
                resultNode.ForeColor = System.Drawing.Color.Green;
            }
            // Tag carries the component back to the click, check and warning handlers.
            resultNode.Tag = assignmentComponent;
            return resultNode;
        }

        private void RemoveAssignmentComponent(ManualAssignmentChangedEventArgs e)
        {
            var item = e.OldItem;
            // Selection is dropped first so no removed node stays selected.
            Tree.SelectedNode = null;
            var key = GetNodeKey(item);
            // Non-targets are removed from the roots; a target is removed only from its source's
            // node, and nothing happens if that node is gone.
            var parent = item is IManualAssignmentTarget ? ((IManualAssignmentTarget)item).AssignmentSource : null;
            if (parent == null)
            {
                Tree.Nodes.RemoveByKey(key);
                return;
            }
            var parentKey = GetNodeKey(parent);
            var parentNode = Tree.Nodes[parentKey];
            if (parentNode != null)
                parentNode.Nodes.RemoveByKey(key);
        }

        private void CleanAssignmentComponents()
        {
            Tree.SelectedNode = null;
            // Painting is suspended while all nodes are cleared; an AccessViolationException from
            // Clear is swallowed so the warning reset and notification still run.
            Tree.BeginUpdate();
            try
            {
                Tree.Nodes.Clear();
            }
            catch (AccessViolationException)
            {
                // ignored
            }
            Tree.EndUpdate();
            // Puts the no-warning text back rather than leaving the box empty.
            WarningStrategy.ResetWarningControl();
            OnTreeViewModified();
        }

        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (NodeClick != null && e.Button == MouseButtons.Left)
            {
                var node = e.Node;
                if (node != null)
                {
                    // Bounds is the label rectangle, so clicks on the check box or expand glyph
                    // are not passed on.
                    if (node.Bounds.Contains(e.Location))
                    {
                        // The Tag is cast to the concrete ManualAssignmentComponent, so a
                        // component of another type reaches the callback as null.
                        NodeClick?.Invoke(node.Tag as ManualAssignmentComponent);
                    }
                }
            }
        }

        /// <summary>
        /// Raised while this handler changes Checked on children or on the parent;
        /// UpdateAllWarnings runs only when it reads false at the end of a call.
        /// </summary>
        private bool m_reentrancyLocker;

        private void AfterTreeNodeCheckBoxChecked(object sender, TreeViewEventArgs e)
        {
            var node = e.Node;
            var assignmentComponent = (node.Tag as IManualAssignmentComponent);
            if (assignmentComponent != null)
            {
                var target = assignmentComponent as IManualAssignmentTarget;
                if (target != null)
                {
                    // Only targets hold an Assignment; checking a source node changes the model
                    // only through the children it cascades to.
                    target.Assignment.IsAssigned = node.Checked;
                }
                if (node.GetNodeCount(false) > 0)
                {
                    m_reentrancyLocker = true;
                    try
                    {
                        // Each child takes the node's state, which raises AfterCheck for that
                        // child and updates its own target in turn.
                        foreach (TreeNode child in node.Nodes)
                        {
                            child.Checked = node.Checked;
                        }
                    }
                    finally
                    {
                        m_reentrancyLocker = false;
                    }
                }
                m_reentrancyLocker = true;
                try
                {
                    var parent = node.Parent;
                    if (parent != null)
                    {
                        if (parent.Checked)
                        {
                            if (node.Checked == false)
                            {
                                // Unchecking the last checked child clears the parent. Example: a
                                // checked source has target A checked and B unchecked; unchecking
                                // A leaves every child clear, so the source clears and raises
                                // AfterCheck itself.
                                if (parent.Nodes.Cast<TreeNode>().All(node1 => node1.Checked == false))
                                    parent.Checked = false;
                            }
                        }
                        else
                        {
                            if (node.Checked)
                            {
                                // Only the parent is marked; its other children keep their state.
                                Tree.AfterCheck -= AfterTreeNodeCheckBoxChecked;
                                try { parent.Checked = true; }
                                finally { Tree.AfterCheck += AfterTreeNodeCheckBoxChecked; }
                            }
                        }
                    }
                }
                finally
                {
                    m_reentrancyLocker = false;
                }
            }
            if (m_reentrancyLocker == false)
                UpdateAllWarnings();
        }

        /// <summary>
        /// Rebuilds the warning text from scratch. Only checked nodes contribute, and recursion
        /// stops at unchecked nodes, so a checked target under an unchecked source is skipped; with
        /// no warnings the no-warning text is shown.
        /// </summary>
        public void UpdateAllWarnings()
        {
            WarningStrategy.ClearWarnings();
            AddErrorsRecursive(Tree.Nodes);
            WarningStrategy.ResetWarningControlIfEmpty();
        }

        private void AddErrorsRecursive(TreeNodeCollection nodes)
        {
            foreach (var treeNode in nodes.Cast<TreeNode>().Where(treeNode => treeNode.Checked))
            {
                var manualAssignmentComponent = treeNode.Tag as IManualAssignmentComponent;
                if (manualAssignmentComponent != null)
                {
                    foreach (var areaError in manualAssignmentComponent.Errors)
                        WarningStrategy.AddWarning(areaError.ErrorText);
                }
                AddErrorsRecursive(treeNode.Nodes);
            }
        }

        /// <summary>
        /// Keys join element internal name and ID, so name N with ID 7 gives N_7 and equal IDs on
        /// different elements do not collide; a null component gives null.
        /// </summary>
        private static string GetNodeKey(IManualAssignmentComponent assignmentComponent)
        {
            if (assignmentComponent == null) return null;
            return $@"{assignmentComponent.Element.InternalName}_{assignmentComponent.ID}";
        }

        /// <summary>
        /// Detaches the handlers added by Initialize; the finalizer does the same if Dispose was
        /// never called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Explicit disposal suppresses the finalizer so the handlers are not detached a second
            // time.
            if (disposing)
                GC.SuppressFinalize(this);
            if (Tree != null)
            {
                Tree.NodeMouseClick -= OnNodeMouseClick;
                Tree.AfterCheck -= AfterTreeNodeCheckBoxChecked;
            }
            if (AssignmentGroupCollection != null)
                AssignmentGroupCollection.Changed -= OnAssignmentGroupCollectionChanged;
        }

        ~AssignmentTreeViewStrategy()
        {
            Dispose(false);
        }
    }
}
