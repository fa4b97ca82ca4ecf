/*
 * Binds a group of radio buttons to one enum-typed value of an item, pairing each button with one
 * code by its position in the constructor arrays. ItemExtractor reads the code from the item so
 * the matching button is checked. ControlGetter writes the checked button's code back into the
 * item. The base class invokes these transfer, validation and subscription overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Project.GUI.RowProviderStrategies;

namespace FOG.Project.GUI
{
    public class FogRadioButtonGroupBinding<T, EnumT> : FogMultipleControlBinding<T> where T : class
    {
        public FogRadioButtonGroupBinding(RadioButton[] controls, EnumT[] enumCodes)
            : base(controls.Cast<Control>().ToArray())
        {
            ControlsByEnum = new Dictionary<EnumT, RadioButton>();

            // The arrays are paired by index, so they must match in length; a repeated code makes
            // Dictionary.Add throw ArgumentException.
            if (controls.Length != enumCodes.Length)
            {
                throw new ArgumentException("controls and enumCodes must have the same length");
            }

            for (int i = 0; i < controls.Length; i++)
            {
                BindButtonWithCode(controls[i], enumCodes[i]);
            }
        }

        private void BindButtonWithCode(RadioButton radioButton, EnumT value)
        {
            ControlsByEnum.Add(value, radioButton);
        }

        public Func<T, EnumT> ItemExtractor { get; set; }

        public Action<EnumT, T> ControlGetter { get; set; }

        public IDictionary<EnumT, RadioButton> ControlsByEnum { get; private set; }

        public EnumT DefaultValue { get; set; }

        protected override void Validate()
        {
            if (ControlGetter == null)
            {
                throw new Exception("Control getter is not specified");
            }
        }

        protected override void SubscribeChangeEvent()
        {
            // Every button's CheckedChanged goes to the base class's OnControlValidated handler.
            foreach (var control in Controls)
            {
                ((RadioButton)control).CheckedChanged += OnControlValidated;
            }
        }

        protected override void UnsubscribeChangeEvent()
        {
            if (Controls == null)
            {
                return;
            }

            foreach (var control in Controls)
            {
                ((RadioButton)control).CheckedChanged -= OnControlValidated;
            }
        }

        protected override void TransferControlValuesToItem()
        {
            // Collects the codes whose buttons are checked, e.g. {B} when only the button for B is
            // checked.
            var checkedValue = ControlsByEnum
                                 .Where(controlPair => controlPair.Value.Checked)
                                 .Select(controlPair => controlPair.Key)
                                 .ToList();

            if (checkedValue.Any() && checkedValue.Count() <= 1) // Ignore situation when there is no flags checked or more than one flag checked
            {
                // When zero or several buttons are checked, the item keeps its previous value.
                ControlGetter(checkedValue.First(), Item);
            }
        }

        protected override void TransferItemValuesToControl()
        {
            var value = ItemExtractor(Item);
            // The extracted code must have a mapped button, or the dictionary indexer throws
            // KeyNotFoundException; a button that is already checked is left alone, so it raises
            // no CheckedChanged.
            if (!ControlsByEnum[value].Checked)
            {
                ControlsByEnum[value].Checked = true;
            }
        }

        protected override void SetControlToDefault()
        {
            if (ControlsByEnum.Count == 0)
            {
                return;
            }

            // DefaultValue must be a mapped code; if it is not set it is default(EnumT), which
            // throws KeyNotFoundException when no button carries that code.
            ControlsByEnum[DefaultValue].Checked = true;
        }

        public override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ControlsByEnum.Clear();
            }

            // References are dropped even when not disposing, and base disposal runs last.
            ControlsByEnum = null;
            ItemExtractor = null;
            ControlGetter = null;

            base.Dispose(disposing);
        }
    }
}
