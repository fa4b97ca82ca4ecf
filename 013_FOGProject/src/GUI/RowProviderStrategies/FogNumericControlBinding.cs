/*
 * Binds a FogNumericControl to an item. A reset assigns DefaultValue directly to Value, and
 * DefaultValue stays null unless the caller sets it.
 */
using FOG.Common;
namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogNumericControlBinding<T> : FogSingleControlBinding<FogNumericControl, T>
        where T : class
    {
        public FogNumericControlBinding(FogNumericControl control) : base(control)
        {
        }

        protected override void SetControlToDefault()
        {
            Control.Value = DefaultValue;
        }
    }
}
