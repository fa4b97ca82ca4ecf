/*
 * Binds the generic type registry to dockable window implementations and exposes it through both
 * interfaces.
 */
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.Dockables
{
    public class DockableWindowImplementationRegistry : TypeImplementationRegistry<IFogDockableWindowImpl>, IDockableWindowImplementations, IDockableWindowImplementationsEdit
    {
    }
}
