/*
 * Binds a TrackBar and two FogNumericControls to an item through a PercentScrollerMediator built
 * over all three controls. Item values are written in through the mediator, but only the track
 * bar's value is read back, on each ValueChanged. The mediator is initialized when change events
 * are subscribed and disposed when they are unsubscribed, so its lifetime follows that pair of
 * calls.
 */
using System;
using FOG.Common;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class FogPercentScrollerControlBinding<T> : FogMultipleControlBinding<T>
        where T : class
    {
        public FogPercentScrollerControlBinding(System.Windows.Forms.TrackBar scroller,
            FogNumericControl fromPercentControl,
            FogNumericControl toPercentControl) :
            base(new System.Windows.Forms.Control[] {scroller, fromPercentControl, toPercentControl})
        {
            Scroller = scroller;
            FromPercentControl = fromPercentControl;
            ToPercentControl = toPercentControl;

            Mediator = new PercentScrollerMediator()
            {
                TrackBar = scroller,
                FromPercentControl = fromPercentControl,
                ToPercentControl = toPercentControl
            };
        }

        private FogNumericControl FromPercentControl { get; set; }
        private FogNumericControl ToPercentControl { get; set; }
        private System.Windows.Forms.TrackBar Scroller { get; }

        private PercentScrollerMediator Mediator { get; }

        protected override void Validate()
        {
            // Only the getter is required. A missing setter leaves the controls as they are when
            // the item changes.
            if(ControlGetter == null) throw new Exception("Control getter is not specified");
        }

        protected override void TransferControlValuesToItem()
        {
            // The getter receives only the track bar, not the numeric controls.
            ControlGetter(Scroller, Item);
        }

        protected override void TransferItemValuesToControl()
        {
            ControlSetter?.Invoke(Mediator, Item);
        }

        protected override void SetControlToDefault()
        {
            // A reset goes through the mediator with 50 instead of setting each control directly.
            Mediator.SetToValue(50);
        }

        public Action<PercentScrollerMediator, T> ControlSetter { get; set; }
        public Action<System.Windows.Forms.TrackBar, T> ControlGetter { get; set; }

        protected override void SubscribeChangeEvent()
        {
            Scroller.ValueChanged += OnControlValidated;
            Mediator.Initialize();
        }

        protected override void UnsubscribeChangeEvent()
        {
            Scroller.ValueChanged -= OnControlValidated;
            Mediator.Dispose();
        }
    }
}
