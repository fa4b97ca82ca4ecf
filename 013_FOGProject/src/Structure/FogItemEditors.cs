using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    /// <summary>
    /// Opens the editor of a structure's objects: the object's own control in a dialog, or the
    /// parameter set editor for a filter.
    /// </summary>
    public class FogItemEditors : IFogItemEditors
    {
        public FogItemEditors(IFogStructure structure)
        {
            Structure = structure;
        }

        protected IFogStructure Structure { get; private set; }

        public virtual void Show(IWin32Window owner, string elementName, int oid)
        {
            var group = Structure.ObjectGroupFactory.GetGroup(elementName);
            var item = group?.GetObject(oid);
            if (item != null)
            {
                Show(owner, item);
            }
        }

        public void Show(IWin32Window owner, string elementName, string id)
        {
            var group = Structure.ObjectGroupFactory.GetGroup(elementName);
            var item = group?.GetObject(id);
            if (item != null)
            {
                Show(owner, item);
            }
        }

        public void Show(IWin32Window owner, IFogObject fogObject)
        {
            CreateEditorDialog(fogObject).Show(owner);
        }

        public virtual DialogResult ShowDialog(IWin32Window owner, string elementName, int oid)
        {
            var group = Structure.ObjectGroupFactory.GetGroup(elementName);
            var item = group?.GetObject(oid);
            return item != null ? ShowModalInfoDialog(owner, item) : DialogResult.None;
        }

        public void ShowEditor(IWin32Window owner, IFogItemEditorFilter filter)
        {
            Structure.ParameterSetManager.Show(owner, filter);
        }

        /// <summary>
        /// Structures without cross-section profiles have nothing to show for a pipe.
        /// </summary>
        public virtual void ShowCrossingSection(int pipeObjectId)
        {
        }

        protected DialogResult ShowModalInfoDialog(IWin32Window owner, IFogObject fogObject)
        {
            using (var dialog = CreateEditorDialog(fogObject))
            {
                return dialog.ShowDialog(owner);
            }
        }

        private static Form CreateEditorDialog(IFogObject fogObject)
        {
            var dialog = new StandardApplicationDialog();
            var control = fogObject.CreateAndStoreNewControl();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                dialog.ClientSize = control.Size;
                dialog.Controls.Add(control);
            }
            return dialog;
        }
    }
}
