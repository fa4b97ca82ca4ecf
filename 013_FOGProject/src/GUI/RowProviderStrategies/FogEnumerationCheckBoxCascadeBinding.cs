/*
 * Maps an enum value on the item to an ordered chain of checkboxes, where checking one box implies
 * every box before it. Reading the controls takes the value of the last box in the leading checked
 * run. Writing a value checks every box up to its position, leaves the next box enabled and
 * unchecked, and disables the rest. The parent of the first box is watched so this pattern is
 * reapplied whenever the parent becomes enabled again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogEnumerationCheckBoxCascadeBinding<T, TEnum> : FogMultipleControlBinding<T>
        where T : class
    {
        public FogEnumerationCheckBoxCascadeBinding(TEnum noneIsSelectedValue, params CheckBoxBindingToValue[] valueBindings)
            : base(valueBindings.Select(b => b.CheckBox).ToArray())
        {
            m_noneIsSelectedValue = noneIsSelectedValue;
            // An empty list is rejected here, after the base constructor has already received it.
            if(valueBindings.Length == 0) throw new ArgumentOutOfRangeException(nameof(valueBindings));
            ValueBindings = valueBindings;
            // Two bindings with the same enum value make ToDictionary throw.
            ValueBindingsByValue = ValueBindings.ToDictionary(b => b.Value);
        }

        protected CheckBoxBindingToValue[] ValueBindings { get; }
        protected Dictionary<TEnum, CheckBoxBindingToValue> ValueBindingsByValue { get; }

        protected override void Validate()
        {
            if (ValueExtracter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            var firstNotChecked = ValueBindings.FirstOrDefault(b => !b.CheckBox.Checked);
            // With three boxes checked, checked, unchecked, the first unchecked box is at 2, so
            // the index is 1 and the second value is used. When all three are checked the index is
            // 2, the last value. When the first box is unchecked the index is -1, which gives the
            // none value.
            var valueInd = (firstNotChecked == null ? ValueBindings.Length : Array.IndexOf(ValueBindings, firstNotChecked)) - 1;

            TEnum value = valueInd < 0 ? m_noneIsSelectedValue : ValueBindings[valueInd].Value;
            ValueSetter(Item, value);
            // This normalizes the boxes. For example, checked, unchecked, checked gives index 0,
            // so box 1 becomes enabled and unchecked, and box 2 becomes unchecked and disabled.
            UpdateControlsByValue(value);
        }

        protected override void TransferItemValuesToControl()
        {
            if(ValueExtracter == null) return;
            try
            {
                // The binding is disconnected while the boxes are rewritten, and finally
                // reconnects it even if the extracter or an update throws.
                DisconnectCurrentItem();
                var itemValue = ValueExtracter(Item);
                UpdateControlsByValue(itemValue);
            }
            finally
            {
                ConnectToCurrentItem();
            }
        }

        
        private void UpdateControlsByValue(TEnum value)
        {
            // A value missing from the dictionary, such as a none value that has no binding,
            // yields -1. In that case no box is checked, the first box is enabled and unchecked,
            // and every later box is unchecked and disabled.
            var valueInd = ValueBindingsByValue.TryGetValue(value, out var valueBinding) ? Array.IndexOf(ValueBindings, valueBinding) : -1;
            for(int i = 0; i <= valueInd; ++i)
            {
                ValueBindings[i].CheckBox.Enabled = true;
                ValueBindings[i].CheckBox.Checked = true;
            }
            // When the value belongs to the last binding, every box is already checked and
            // enabled, and nothing follows.
            if (valueInd >= ValueBindings.Length - 1) return;
            
            ValueBindings[valueInd + 1].CheckBox.Enabled = true;
            ValueBindings[valueInd + 1].CheckBox.Checked = false;
            
            for(int i = valueInd + 2; i < ValueBindings.Length; ++i)
                {
                    ValueBindings[i].CheckBox.Checked = false;
                    ValueBindings[i].CheckBox.Enabled = false;
                }
        }

        protected override void SetControlToDefault()
        {
            // A reset only unchecks the boxes and leaves their Enabled states as they were.
            foreach (var v in ValueBindings)
            {
                v.CheckBox.Checked = false;
            }
        }

        public Func<T, TEnum> ValueExtracter { get; set; }
        public Action<T, TEnum> ValueSetter { get; set; }

        protected override void SubscribeChangeEvent()
        {
            ValueBindings.First().CheckBox.Parent.EnabledChanged += OnEnabledChangedForAll;
            foreach (var b in ValueBindings)
            {
                b.CheckBox.CheckedChanged += OnControlValidated;
            }
        }

        protected override void UnsubscribeChangeEvent()
        {
            ValueBindings.First().CheckBox.Parent.EnabledChanged -= OnEnabledChangedForAll;
            foreach (var b in ValueBindings)
            {
                b.CheckBox.CheckedChanged -= OnControlValidated;
            }
        }

        private void OnEnabledChangedForAll(object sender, EventArgs e)
        {
            // Reapplies the item's value once the container is enabled, restoring each box's
            // enabled and checked state. It does nothing when there is no item, while
            // disconnected, or when the sender is disabled.
            if(Item == null || IsDisconnected) return;

            if(!(sender is Control control) || !control.Enabled) return;

            TransferItemValuesToControl();
        }

        public class CheckBoxBindingToValue
        {
            public CheckBoxBindingToValue() { }
            public CheckBoxBindingToValue(CheckBox button, TEnum value)
            {
                CheckBox = button;
                Value = value;
            }

            public CheckBox CheckBox { get; set; }
            public TEnum Value { get; set; }
        }

        private readonly TEnum m_noneIsSelectedValue;
    }
}
