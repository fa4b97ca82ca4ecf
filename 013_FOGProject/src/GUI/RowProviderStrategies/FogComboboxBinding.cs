/*
 * Binds a ComboBox to a row value: the default selects the first item, and each
 * SelectedIndexChanged goes to the base OnControlValidated handler.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using System.Windows.Forms;

    public class FogComboboxBinding<T> : FogSingleControlBinding<ComboBox, T>
        where T : class
    {
        public FogComboboxBinding(ComboBox control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // An empty list leaves the selection untouched, since index 0 would not exist.
            if (Control.Items.Count > 0)
            {
                Control.SelectedIndex = 0;
            }
        }

        protected override void SubscribeChangeEvent()
        {
            Control.SelectedIndexChanged += OnControlValidated;
        }

        protected override void UnsubscribeChangeEvent()
        {
            Control.SelectedIndexChanged -= OnControlValidated;
        }
    }
}
