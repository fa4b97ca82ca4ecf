/*
 * Base for interpreters that need one change event: the subclass hooks that event on the
 * strategy's control cast to T, and the shared handler forwards the sender as a data change.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    internal abstract class SimpleControlEventInterpreter<T> : ControlEventInterpreter<T>
        where T : Control
    {
        protected abstract void SubscribeToControlChangeEvent(T control);

        public override void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy)
        {
            SubscribeToControlChangeEvent((T) controlStrategy.Control);
        }

        protected void OnInternalControlChanged(object sender, EventArgs args)
        {
            OnDataChanged((T) sender);
        }
    }
}
