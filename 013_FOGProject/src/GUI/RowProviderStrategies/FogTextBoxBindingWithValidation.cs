/*
 * Adds a caller-supplied check that runs on Validating, before the base handler on Validated. If
 * the check rejects the text, validation is cancelled, so Validated is not raised, focus stays in
 * the box and the item keeps its old value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    /// <summary>
    /// text box binding with textual validation by specified methodology
    /// if validation returns FALSE, binding and updating DOES NOT occur
    /// if validation returns TRUE, a usual operation is being made
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FogTextBoxBindingWithValidation<T> : FogTextBoxBinding<T>
        where T : class
    {
        public FogTextBoxBindingWithValidation(TextBox control, Func<TextBox, T, bool> newValueValidation) : base(control)
        {
            // The validator is mandatory, unlike the optional getter and setter delegates.
            if (newValueValidation == null) throw new ArgumentNullException(nameof(newValueValidation));
            NewValueValidation = newValueValidation;
            DefaultValue = string.Empty;
        }

        private Func<TextBox, T, bool> NewValueValidation { get; }

        protected override void SetControlToDefault()
        {
            Control.Text = DefaultValue as string;
        }

        protected override void SubscribeChangeEvent()
        {
            base.SubscribeChangeEvent();
            Control.Validating += OnControlValidating;
        }

        protected override void UnsubscribeChangeEvent()
        {
            base.UnsubscribeChangeEvent();
            if(Control != null)
            {
                Control.Validating -= OnControlValidating;
            }
        }
        private void OnControlValidating(object sender, CancelEventArgs e)
        {
            try
            {
                // The validator receives the text box and the current item, which can be null when
                // no item is bound.
                var isValid = NewValueValidation(Control, Item);
                e.Cancel = !isValid;
                // Selecting all of the rejected text lets the user overwrite it at once.
                if(e.Cancel) Control.SelectAll();
            }
            catch(Exception ex)
            {
                // If the validator throws, Cancel is left unchanged and the error is shown on the
                // form.
                FOG.Common.CommonUtils.ShowUnknownErrorMessage(Control.FindForm(), ex);
            }
        }
    }
}
