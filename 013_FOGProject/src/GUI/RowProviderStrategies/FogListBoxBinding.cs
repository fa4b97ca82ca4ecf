namespace FOG.Project.GUI.RowProviderStrategies
{
    using System.Windows.Forms;

    /// <summary>
    /// The list box is display-only, so it has no reset and no change events.
    /// </summary>
    public class FogListBoxBinding<T> : FogSingleControlBinding<ListBox, T>
        where T : class
    {
        public FogListBoxBinding(ListBox control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            //data is read only
        }

        protected override void SubscribeChangeEvent()
        {
            //data is read only
        }

        protected override void UnsubscribeChangeEvent()
        {
            //data is read only
        }
    }
}
