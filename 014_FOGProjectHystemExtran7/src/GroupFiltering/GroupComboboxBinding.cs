/*
 * Binds the group filter control as a single-control binding whose default value is null;
 * resetting the control to its default writes that value into the control's Text.
 */
using System.Windows.Forms;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class GroupComboboxBinding<T> : FogSingleControlBinding<He7GroupFilterControl, T> where T : class
    {
        public GroupComboboxBinding(He7GroupFilterControl control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            ((Control)Control).Text = (string)DefaultValue;
        }
    }
}
