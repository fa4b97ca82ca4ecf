/*
 * Binds a FolderPathControl's text to an item. DefaultValue is an empty string, and a reset writes
 * it back as the text.
 */
using FOG.Common.Controls;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogFolderPathControlBinding<T> : FogSingleControlBinding<FolderPathControl, T>
        where T : class
    {
        public FogFolderPathControlBinding(FolderPathControl control) : base(control)
        {
            DefaultValue = string.Empty;
        }

        protected override void SetControlToDefault()
        {
            Control.Text = DefaultValue as string;
        }
    }
}
