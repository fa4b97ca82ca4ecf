/*
 * Binds a Label's text to an item. A reset writes DefaultValue, which is an empty string unless
 * changed, as the text.
 */
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogLabelBinding<T> : FogSingleControlBinding<Label, T>
        where T : class
    {
        public FogLabelBinding(Label control) : base(control)
        {
            DefaultValue = string.Empty;
        }

        protected override void SetControlToDefault()
        {
            Control.Text = DefaultValue as string;
        }
    }
}
