using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
    /// <summary>
    /// Strategy used for managing and activating a control provider for the user interface. 
    /// </summary>
    /// <typeparam name="T">Type of the control provider which provides the GUI element for the user.</typeparam>
    public partial class RadioButtonBasedControlStrategy<T> : IDisposable where T : IControlProvider
    {
        private readonly Panel m_placeholder;
        private readonly Dictionary<RadioButton, RadioDependency> m_dependencies = new Dictionary<RadioButton, RadioDependency>();

        /// <summary>
        /// Creates a new radio button control strategy and uses the passed panel
        /// as a placeholder for the user interface.
        /// </summary>
        /// <param name="placeholder">The part of the user interface which displays the provided user interface depending on the active radiobutton.</param>
        /// <exception cref="ArgumentNullException"><paramref name="placeholder"/> is null.</exception>
        public RadioButtonBasedControlStrategy(Panel placeholder)
        {
            if(placeholder == null)
            {
                throw new ArgumentNullException("placeholder");
            }

            m_placeholder = placeholder;
        }

        /// <summary>
        /// Finalizer to suppress memory leak.
        /// </summary>
        ~RadioButtonBasedControlStrategy()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Registers a new control provider with the related radio button. The <paramref name="control"/> will be displayed if
        /// the corresponding <paramref name="radioButton"/> is checked.
        /// </summary>
        /// <param name="radioButton">Radio button which determines if the content of the <paramref name="control"/> will be displayed.</param>
        /// <param name="control">The provider for the user interface.</param>
        public void RegisterDependency(RadioButton radioButton, T control)
        {
            // Add throws on a duplicate button, before the handler is attached a second time.
            m_dependencies.Add(radioButton, new RadioDependency(radioButton, control));
            radioButton.CheckedChanged += OnCurrentControlChanged;
        }

        /// <summary>
        /// Causes the content for the corresponding <paramref name="radioButton"/> to be displayed. Replaces any previous control
        /// provider.
        /// </summary>
        /// <param name="radioButton">The radio button which should be checked. Should have been used to register a control provider.</param>
        public void SetActive(RadioButton radioButton)
        {
            radioButton.Checked = true;
            // Checked only raises CheckedChanged when the value changes, so this call makes sure
            // the content is shown even if the button was already checked.
            ReplaceControl(radioButton);
        }

        private void OnCurrentControlChanged(object sender, EventArgs eventArgs)
        {
            RadioButton currentRadioButton = (RadioButton) sender;

            // Unchecking the old button also raises CheckedChanged; only the newly checked button
            // should swap the content.
            if(currentRadioButton.Checked)
            {
                // Skips the swap when this button's provider is already shown, so it is not
                // cleared and activated again.
                if(CurrentControl == null || !ReferenceEquals(currentRadioButton, CurrentControl.RadioButton))
                {
                    ReplaceControl(currentRadioButton);
                }
            }
        }

        private RadioDependency CurrentControl { get; set; }

        private void ReplaceControl(RadioButton changedButton)
        {
            // Throws KeyNotFoundException for a button that was never registered.
            RadioDependency changedDependency = m_dependencies[changedButton];

            // Nothing is cleared before the first activation, so controls placed in the panel
            // beforehand stay; after that the whole panel is emptied.
            if (CurrentControl != null)
            {
                m_placeholder.Controls.Clear();
            }
            // OnActivating runs before the control is in the panel and OnActivated after it is
            // added.
            changedDependency.ControlProvider.OnActivating();
            m_placeholder.Controls.Add(changedDependency.ControlProvider.GetUiControl());
            changedDependency.ControlProvider.OnActivated();

            // Set only after activation, so if a provider throws, this still names the previous
            // provider while the panel is already cleared.
            CurrentControl = changedDependency;
        }

        /// <summary>
        /// The currently active control provider for the user interface.
        /// </summary>
        public T Active 
        { 
            // Throws NullReferenceException until some button has been activated.
            get { return CurrentControl.ControlProvider; } 
        }

        private class RadioDependency
        {
            public RadioDependency(RadioButton radioButton, T controlProvider)
            {
                RadioButton = radioButton;
                ControlProvider = controlProvider;
            }

            public RadioButton RadioButton { get; private set; }
            public T ControlProvider { get; private set; }
        }

        /// <summary>
        /// Detaches the handlers from the registered radio buttons; from the finalizer nothing is touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            foreach (RadioButton radioButton in m_dependencies.Keys)
            {
                radioButton.CheckedChanged -= OnCurrentControlChanged;
            }
            m_dependencies.Clear();
        }

        /// <summary>
        /// Cleans up the object.
        /// </summary>
        public void Dispose()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(true) is optimal in terms of
            // readability and maintainability.

            Dispose(true);
        }
    }
}
