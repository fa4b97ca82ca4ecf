/*
 * Binds a DateTimePicker to an item, and a reset writes DefaultValue back into the picker.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogDateTimePickerBinding<T> : FogSingleControlBinding<DateTimePicker, T>
        where T : class
    {
        public FogDateTimePickerBinding(DateTimePicker control) : base(control)
        {
            // This is captured once at construction, not at each reset.
            DefaultValue = DateTime.Now;
        }

        protected override void SetControlToDefault()
        {
            Control.Value = (DateTime) DefaultValue;
        }
    }
}
