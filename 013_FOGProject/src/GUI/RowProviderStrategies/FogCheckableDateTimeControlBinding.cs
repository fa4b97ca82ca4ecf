/*
 * Binds one CheckBox and any number of DateTimePickers to an item through two caller-supplied
 * delegates, each of which receives all the controls at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogCheckableDateTimeControlBinding<T> : FogMultipleControlBinding<T>
        where T : class
    {
        /// <summary>
        /// The base class receives the pickers first and the checkbox last.
        /// </summary>
        public FogCheckableDateTimeControlBinding(CheckBox checkbox, params DateTimePicker[] dateTimeControls)
            : base(dateTimeControls.Concat(new Control[] {checkbox}).ToArray())
        {
            Checkbox = checkbox;
            DateTimeControls = dateTimeControls;
        }

        private CheckBox Checkbox { get; }
        private DateTimePicker[] DateTimeControls { get; }

        protected override void Validate()
        {
            // Only the getter is required. When the setter is null, the controls are left
            // untouched on an item change.
            if(ControlGetter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            ControlGetter(Checkbox, DateTimeControls, Item);
        }

        protected override void TransferItemValuesToControl()
        {
            ControlSetter?.Invoke(Checkbox, DateTimeControls, Item);
        }

        protected override void SetControlToDefault()
        {
            // A reset unchecks the box and sets each picker to today's date at midnight.
            Checkbox.Checked = false;
            foreach (var d in DateTimeControls)
                d.Value = DateTime.Today;
        }

        public Action<CheckBox, DateTimePicker[], T> ControlSetter { get; set; }
        public Action<CheckBox, DateTimePicker[], T> ControlGetter { get; set; }
    }
}
