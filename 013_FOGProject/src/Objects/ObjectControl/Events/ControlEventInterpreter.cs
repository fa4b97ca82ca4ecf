/*
 * Claims a control for this interpreter only when it is a T or a type derived from T.
 */
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    internal abstract class ControlEventInterpreter<T> : ControlEventInterpreter
        where T : Control
    {
        public override bool CanHandle(Control control)
        {
            return control is T;
        }
    }
}
