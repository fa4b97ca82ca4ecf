/*
 * Reports a data change each time a RadioButton's checked state flips either way, using the shared
 * handler from the simple interpreter base.
 */
using System.Windows.Forms;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    [UsedImplicitly]
    internal class RadioButtonControlEventInterpreter : SimpleControlEventInterpreter<RadioButton>
    {
        protected override void SubscribeToControlChangeEvent(RadioButton control)
        {
            control.CheckedChanged += OnInternalControlChanged;
        }
    }
}
