/*
 * Binds one DateTime on the item to two pickers: one supplies the date and the other the time of
 * day. ControlDate combines them for the getter and writes a value back into both for the setter
 * delegate's result.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogSeparatedDateAndTimeControlBinding<T> : FogMultipleControlBinding<T>
        where T : class
    {
        public FogSeparatedDateAndTimeControlBinding(DateTimePicker dateControl, DateTimePicker timeControl)
            : base(new Control[] {dateControl, timeControl})
        {
            DateControl = dateControl;
            TimeControl = timeControl;
        }

        private DateTimePicker DateControl { get; }
        private DateTimePicker TimeControl { get; }

        protected override void Validate()
        {
            if(ControlGetter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            ControlGetter(ControlDate, Item);
        }

        protected override void TransferItemValuesToControl()
        {
            if(ControlSetter == null) return;
            var dateTime = ControlSetter(Item);
            // When the setter delegate returns null, the current date and time are shown instead.
            ControlDate = dateTime ?? DateTime.Now;
        }

        private DateTime ControlDate
        {
            get
            {
                var date = DateControl.Value;
                var time = TimeControl.Value;
                // Takes the calendar date from the first picker and the hours, minutes and seconds
                // from the second. Milliseconds are dropped, and the second picker's date part is
                // ignored.
                return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            }
            // Both pickers receive the full value, and the getter later reads only the part each
            // one supplies.
            set => DateControl.Value = TimeControl.Value = value;
        }

        protected override void SetControlToDefault()
        {
            DateControl.Value = DateTime.Today;
            // A reset shows today's date with the current time of day.
            TimeControl.Value = DateTime.Now;
        }

        public Func<T, DateTime?> ControlSetter { get; set; }
        public Action<DateTime, T> ControlGetter { get; set; }
    }
}
