/*
 * Binds a FilePathControl's text to an item. DefaultValue is an empty string, and a reset writes
 * it back as the text.
 */
using FOG.Common.Controls;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogFilePathControlBinding<T> : FogSingleControlBinding<FilePathControl, T>
        where T : class
    {
        public FogFilePathControlBinding(FilePathControl control) : base(control)
        {
            DefaultValue = string.Empty;
        }

        protected override void SetControlToDefault()
        {
            Control.Text = DefaultValue as string;
        }
    }
}
