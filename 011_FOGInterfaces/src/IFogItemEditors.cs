/*
 * Opens item editors for an object given by element and OID, element and ID, or as an object,
 * either modeless or as a modal dialog. It also opens a filtered editor and shows a pipe's
 * crossing section.
 */
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IFogItemEditors
    {
        void Show(IWin32Window owner, string elementName, int oid);
		void Show(IWin32Window owner, IFogObject fogObject);
        DialogResult ShowDialog(IWin32Window owner, string elementName, int oid);
        void ShowEditor(IWin32Window owner, IFogItemEditorFilter filter);
        void ShowCrossingSection(int pipeObjectId);
		void Show(IWin32Window owner, string elementName, string id);
    }
}
