/*
 * Binds a key-value combo box to a row value: the default selects the item whose value is
 * DefaultValue, and index changes go to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using global::FOG.Common;

    public class FogKeyValueComboboxBinding<T> : FogSingleControlBinding<FOGKeyValueCombobox, T>
        where T : class
    {
        public FogKeyValueComboboxBinding(FOGKeyValueCombobox control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // With DefaultValue left null, this asks the control to select the item for a null
            // value.
            Control.SelectItemByValue(DefaultValue);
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
