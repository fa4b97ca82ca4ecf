/*
 * Reports a data change each time a NumericUpDown's value changes, using the shared handler from
 * the simple interpreter base.
 */
using System.Windows.Forms;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    [UsedImplicitly]
    internal class NumericUpDownControlEventInterpreter : SimpleControlEventInterpreter<NumericUpDown>
    {
        protected override void SubscribeToControlChangeEvent(NumericUpDown control)
        {
            control.ValueChanged += OnInternalControlChanged;
        }
    }
}
