// Stands in for the maker's library Evdania.HE_Viewer.Controls (class UcTreeView).
using System.Windows.Forms;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>Places a viewer window that the tree opens.</summary>
    public delegate void UcManagerDelegate(Control window);

    /// <summary>
    /// The tree of the result files and windows of the viewer. Selecting a node calls
    /// TreeViewControl_AfterSelect; the context menu's "Schließen" on a file node calls
    /// FileClose_Click.
    /// </summary>
    public class UcTreeView : UserControl
    {
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public UcTreeView()
        {
            var schliessen = new ToolStripMenuItem("Schließen");
            schliessen.Click += (s, e) => FileClose_Click?.Invoke(_tree.SelectedNode, e);
            _tree.ContextMenuStrip = new ContextMenuStrip();
            _tree.ContextMenuStrip.Items.Add(schliessen);
            _tree.AfterSelect += (s, e) => TreeViewControl_AfterSelect?.Invoke(s, e);
            Controls.Add(_tree);
        }

        public TreeView TreeViewControl
        {
            get { return _tree; }
        }

        public TreeViewEventHandler TreeViewControl_AfterSelect { get; set; }

        public System.EventHandler FileClose_Click { get; set; }

        public UcManagerDelegate UcManagerDelegate { get; set; }
    }
}
