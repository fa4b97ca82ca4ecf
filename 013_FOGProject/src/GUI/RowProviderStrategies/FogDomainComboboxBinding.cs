/*
 * Binds a domain control to a row value: the default sets the selected domain value to
 * DefaultValue, and index changes go to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using global::FOG.Common;

    public class FogDomainComboboxBinding<T> : FogSingleControlBinding<FOGDomainControl, T>
        where T : class
    {
        public FogDomainComboboxBinding(FOGDomainControl control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // DefaultValue is null from the constructor, so the default passes null as the
            // selected domain value.
            Control.SelectedDomainValue = DefaultValue;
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
