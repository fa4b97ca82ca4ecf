/*
 * Bindings that pair a checkbox with one value control and transfer values through caller-supplied
 * actions that receive the checkbox, the control and the item. The abstract base requires a getter
 * and resets to default by unchecking the box. The textbox, numeric and file path variants also
 * clear their control's text.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public abstract class FogCheckableControlBinding<TItem, TControl>
        : FogMultipleControlBinding<TItem>
        where TItem : class
        where TControl : Control
    {
        /// <summary>
        /// Both controls are passed to the base binding and also kept here, so the actions and the
        /// default reset can reach them with their exact types.
        /// </summary>
        protected FogCheckableControlBinding(CheckBox checkbox,
            TControl control)
            : base(checkbox, control)
        {
            Checkbox = checkbox;
            Control = control;
        }

        protected CheckBox Checkbox { get; }

        protected TControl Control { get; }

        /// <summary>
        /// Only the getter is required. The setter is optional and is skipped when null in
        /// TransferItemValuesToControl.
        /// </summary>
        protected override void Validate()
        {
            if (ControlGetter == null)
            {
                throw new Exception("Control getter is not specified");
            }
        }

        protected override void TransferControlValuesToItem()
        {
            // The getter reads the checkbox and the control into Item.
            ControlGetter.Invoke(Checkbox, Control, Item);
        }

        protected override void TransferItemValuesToControl()
        {
            ControlSetter?.Invoke(Checkbox, Control, Item);
        }

        protected override void SetControlToDefault()
        {
            // The base only unchecks the box; the derived classes extend this to clear their
            // control as well.
            Checkbox.Checked = false;
        }

        public Action<CheckBox, TControl, TItem> ControlSetter { get; set; }

        public Action<CheckBox, TControl, TItem> ControlGetter { get; set; }
    }

    public class FogCheckableTextboxControlBinding<T>
       : FogCheckableControlBinding<T, TextBox>
        where T : class
    {
        public FogCheckableTextboxControlBinding(CheckBox checkbox, TextBox textbox)
           : base(checkbox, textbox)
        {
        }

        protected override void SetControlToDefault()
        {
            base.SetControlToDefault();
            Control.Text = String.Empty;
        }
    }

    public class FogCheckableNumericControlBinding<T>
        : FogCheckableControlBinding<T, FogNumericControl>
        where T : class
    {
        public FogCheckableNumericControlBinding(CheckBox checkbox, FogNumericControl textbox)
           : base(checkbox, textbox)
        {
        }

        protected override void SetControlToDefault()
        {
            base.SetControlToDefault();
            Control.Text = string.Empty;
        }
    }

    public class FogCheckableFilePathControlBinding<T>
       : FogCheckableControlBinding<T, FilePathControl>
        where T : class
    {
        public FogCheckableFilePathControlBinding(CheckBox checkbox, FilePathControl textbox)
           : base(checkbox, textbox)
        {
        }

        protected override void SetControlToDefault()
        {
            base.SetControlToDefault();
            Control.Text = String.Empty;
        }
    }
}
