/*
 * Binds a table field control to a row value: the default sets SelectedID from DefaultValue, and
 * index changes go to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using global::FOG.Common;

    public class FogTableFieldControlBinding<T> : FogSingleControlBinding<FOGTableFieldControl, T>
        where T : class
    {
        public FogTableFieldControlBinding(FOGTableFieldControl control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // A null DefaultValue casts to a null ID; a non-null value must be a string.
            Control.SelectedID = (string)DefaultValue;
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
