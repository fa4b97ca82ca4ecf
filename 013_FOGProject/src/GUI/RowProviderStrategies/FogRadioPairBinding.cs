/*
 * Binds a pair of yes/no RadioButtons to an item through caller-supplied delegates that receive
 * both buttons. The delegates alone decide how the pair maps to the item.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogRadioPairBinding<T> : FogMultipleControlBinding<T>
        where T : class
    {
        public FogRadioPairBinding(RadioButton yesButton, RadioButton noButton) : base(new Control[]{yesButton, noButton})
        {
            YesButton = yesButton;
            NoButton = noButton;
        }

        protected RadioButton YesButton { get; }
        protected RadioButton NoButton { get; }

        protected override void Validate()
        {
            // Only the getter is checked. The setter is optional and is skipped when null.
            if (ControlGetter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            ControlGetter(YesButton, NoButton, Item);
        }

        protected override void TransferItemValuesToControl()
        {
            ControlSetter?.Invoke(YesButton, NoButton, Item);
        }

        protected override void SetControlToDefault()
        {
            // A reset selects the yes button.
            YesButton.Checked = true;
            NoButton.Checked = false;
        }

        public Action<RadioButton, RadioButton, T> ControlSetter { get; set; }
        public Action<RadioButton, RadioButton, T> ControlGetter { get; set; }

        protected override void SubscribeChangeEvent()
        {
            // Both buttons are wired, so a single switch raises CheckedChanged on each of them and
            // the handler can run twice.
            YesButton.CheckedChanged += OnControlValidated;
            NoButton.CheckedChanged += OnControlValidated;
        }

        protected override void UnsubscribeChangeEvent()
        {
            YesButton.CheckedChanged -= OnControlValidated;
            NoButton.CheckedChanged -= OnControlValidated;
        }
    }
}
