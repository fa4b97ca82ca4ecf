/*
 * Binds a CheckBox to an item of type T. It pushes the checked state to the item on every
 * CheckedChanged rather than on Validated, so each click is written at once.
 */
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogCheckBoxBinding<T> : FogSingleControlBinding<CheckBox, T>
        where T : class
    {
        public FogCheckBoxBinding(CheckBox control) : base(control)
        {
            DefaultValue = false;
        }

        protected override void SetControlToDefault()
        {
            // DefaultValue starts as false and goes through ToBoolean with false as its second
            // argument.
            Control.Checked = FogValuesConverter.ToBoolean(DefaultValue, false);
        }

        protected override void SubscribeChangeEvent()
        {
            Control.CheckedChanged += OnControlValidated;
        }

        protected override void UnsubscribeChangeEvent()
        {
            Control.CheckedChanged -= OnControlValidated;
        }
    }
}
