/*
 * Binds an EsriGeodatabaseTextBox to an item of type T. DefaultValue is null, and a reset clears
 * the control's Workspace.
 */
using FOG.Common.Controls;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class EsriWorkspaceTextBoxBinding<T> : FogSingleControlBinding<EsriGeodatabaseTextBox, T>
        where T : class
    {
        public EsriWorkspaceTextBoxBinding(EsriGeodatabaseTextBox control) : base(control)
        {
            this.DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            Control.Workspace = null;
        }
    }
}
