/*
 * Binds a ListView to a row value: the default clears every selection, and SelectedIndexChanged
 * goes to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using System.Windows.Forms;

    public class FogListViewBinding<T> : FogSingleControlBinding<ListView, T>
        where T : class
    {
        public FogListViewBinding(ListView control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // The default means no selection; each item that gets deselected may raise
            // SelectedIndexChanged.
            for (int i = 0; i < Control.Items.Count; i++)
            {
                Control.Items[i].Selected = false;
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
