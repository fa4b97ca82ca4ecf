/*
 * Exposes the parameter sets and shows a window for an owner, optionally with an item editor
 * filter.
 */
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IFogParameterSetManager
    {
        IFogParameterSets ParameterSets { get; }

        void Show(IWin32Window owner, IFogItemEditorFilter filter);

        void Show(IWin32Window owner);
    }
}
