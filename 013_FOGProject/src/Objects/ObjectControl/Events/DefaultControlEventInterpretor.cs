/*
 * Catch-all interpreter that accepts every control and reports a data change when the control
 * loses focus, so it must be tried after the specific interpreters.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    internal class DefaultControlEventInterpretor : ControlEventInterpreter
    {
        public override bool CanHandle(Control control)
        {
            return true;
        }

        public override void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy)
        {
            controlStrategy.Control.Leave += OnInternalControlChanged;
        }

        private void OnInternalControlChanged(object sender, EventArgs args)
        {
            OnDataChanged((Control) sender);
        }
    }
}
