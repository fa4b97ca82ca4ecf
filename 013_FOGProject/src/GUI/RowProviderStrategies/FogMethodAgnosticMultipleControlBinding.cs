/*
 * Control binding that delegates value transfer to caller-supplied actions, so any set of controls
 * can be bound without a dedicated subclass. The getter is required and its absence throws; the
 * setter and the reset-to-default actions are optional and are skipped when null.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogMethodAgnosticMultipleControlBinding<T>
        : FogMultipleControlBinding<T>
        where T : class
    {
        public FogMethodAgnosticMultipleControlBinding(params Control[] controls)
            : base(controls)
        {
        }

        protected override void TransferControlValuesToItem()
        {
            if (ControlGetter == null)
            {
                throw new Exception("Control getter is not specified");
            }

            ControlGetter.Invoke(Item);
        }

        protected override void TransferItemValuesToControl()
        {
            ControlSetter?.Invoke(Item);
        }

        protected override void SetControlToDefault()
        {
            ControlSetterToDefault?.Invoke();
        }

        public Action<T> ControlSetter { get; set; }

        public Action<T> ControlGetter { get; set; }

        public Action ControlSetterToDefault { get; set; }
    }
}
