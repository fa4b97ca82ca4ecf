/*
 * Maps an enum value on the item to a group of radio buttons, one per value. Writing to the item
 * takes the value of the first checked button, or the first binding's value when no button is
 * checked. Writing to the controls checks the matching button and clears the others. For an
 * unknown value it only checks the first button. Every button's CheckedChanged pushes to the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogEnumerationRadioButtonsBinding<T, TEnum> : FogMultipleControlBinding<T>
        where T : class
    {
        public FogEnumerationRadioButtonsBinding(params RadioButtonBindingToValue[] valueBindings)
            : base(valueBindings.Select(b => b.Button).ToArray())
        {
            if (valueBindings.Length == 0) throw new ArgumentOutOfRangeException(nameof(valueBindings));
            ValueBindings = valueBindings;
            // Duplicate enum values make ToDictionary throw, because each value must map to a
            // single button.
            ValueBindingsByValue = ValueBindings.ToDictionary(b => b.Value);
        }

        protected RadioButtonBindingToValue[] ValueBindings { get; }
        protected Dictionary<TEnum, RadioButtonBindingToValue> ValueBindingsByValue { get; }

        protected override void Validate()
        {
            if (ValueExtracter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            // When no button is checked, the first binding's value is stored, which matches the
            // reset state.
            var checkedValueBinding = ValueBindings.FirstOrDefault(b => b.Button.Checked) ?? ValueBindings[0];
            ValueSetter(Item, checkedValueBinding.Value);
        }

        protected override void TransferItemValuesToControl()
        {
            if(ValueExtracter == null) return;
            var itemValue = ValueExtracter(Item);
            if(ValueBindingsByValue.TryGetValue(itemValue, out var valueBinding))
            {
                foreach(var b in ValueBindings)
                {
                    // Buttons are matched by reference against the binding object found for the
                    // value.
                    b.Button.Checked = ReferenceEquals(b, valueBinding);
                }
                return;
            }

            //just check the first
            ValueBindings[0].Button.Checked = true;
        }

        protected override void SetControlToDefault()
        {
            // The first binding acts as the default in three places: here, in the no-checked
            // fallback, and for unknown item values.
            ValueBindings[0].Button.Checked = true;
            for(int i = 1;i < ValueBindings.Length;++i)
            {
                ValueBindings[i].Button.Checked = false;
            }
        }

        public Func<T, TEnum> ValueExtracter { get; set; }
        public Action<T, TEnum> ValueSetter { get; set; }

        protected override void SubscribeChangeEvent()
        {
            foreach(var b in ValueBindings)
            {
                // Switching buttons raises CheckedChanged on both the cleared button and the newly
                // checked one, so the handler can run twice per click.
                b.Button.CheckedChanged += OnControlValidated;
            }
        }

        protected override void UnsubscribeChangeEvent()
        {
            foreach(var b in ValueBindings)
            {
                b.Button.CheckedChanged -= OnControlValidated;
            }
        }

        public class RadioButtonBindingToValue
        {
            public RadioButtonBindingToValue() { }
            public RadioButtonBindingToValue(RadioButton button, TEnum value)
            {
                Button = button;
                Value = value;
            }

            public RadioButton Button { get; set; }
            public TEnum Value { get; set; }
        }
    }
}
