/*
 * Binds a TrackBar to a row value: the default moves the slider to DefaultValue, and ValueChanged
 * goes to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using System.Windows.Forms;

    public class FogScrollerBinding<T> : FogSingleControlBinding<TrackBar, T>
        where T : class
    {
        public FogScrollerBinding(TrackBar control)
            : base(control)
        {
            // DefaultValue holds a boxed int 0 rather than null.
            DefaultValue = 0;
        }

        protected override void SetControlToDefault()
        {
            // The unboxing cast needs DefaultValue to stay a boxed int. TrackBar throws if the
            // value lies outside Minimum to Maximum.
            Control.Value = (int)DefaultValue;
        }

        protected override void SubscribeChangeEvent()
        {
            Control.ValueChanged += OnControlValidated;
        }

        protected override void UnsubscribeChangeEvent()
        {
            Control.ValueChanged -= OnControlValidated;
        }
    }
}
