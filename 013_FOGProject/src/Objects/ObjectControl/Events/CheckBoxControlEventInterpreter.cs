/*
 * Reports a data change whenever a CheckBox's check state changes, using the shared handler from
 * the simple interpreter base.
 */
using System.Windows.Forms;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    [UsedImplicitly]
    internal class CheckBoxControlEventInterpreter : SimpleControlEventInterpreter<CheckBox>
    {
        protected override void SubscribeToControlChangeEvent(CheckBox control)
        {
            control.CheckStateChanged += OnInternalControlChanged;
        }
    }
}
