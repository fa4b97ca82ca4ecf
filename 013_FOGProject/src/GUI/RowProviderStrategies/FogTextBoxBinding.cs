/*
 * Binds a TextBox's text to an item, with edits reaching the item on Validated. A reset writes
 * DefaultValue, which is an empty string unless changed.
 */
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogTextBoxBinding<T> : FogSingleControlBinding<TextBox, T>
        where T : class
    {
        public FogTextBoxBinding(TextBox control) : base(control)
        {
            DefaultValue = string.Empty;
        }

        protected override void SetControlToDefault()
        {
            Control.Text = DefaultValue as string;
        }
    }
}
