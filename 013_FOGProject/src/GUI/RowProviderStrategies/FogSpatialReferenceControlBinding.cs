/*
 * Binds a spatial reference control to a row value: the default assigns DefaultValue as the
 * spatial reference, and SpatialReferenceChanged goes to OnControlValidated.
 */
namespace FOG.Project.GUI.RowProviderStrategies
{
    using global::FOG.Common.Controls;

    public class FogSpatialReferenceControlBinding<T> : FogSingleControlBinding<FogSpatialReferenceControl, T>
        where T : class
    {
        public FogSpatialReferenceControlBinding(FogSpatialReferenceControl control)
            : base(control)
        {
            DefaultValue = null;
        }

        protected override void SetControlToDefault()
        {
            // Casting null gives null, so the default clears the reference; any other DefaultValue
            // must implement ISpatialReference.
            Control.SpatialReference = (ESRI.ArcGIS.Geometry.ISpatialReference)DefaultValue;
        }

        protected override void SubscribeChangeEvent()
        {
            Control.SpatialReferenceChanged += OnControlValidated;
        }

        protected override void UnsubscribeChangeEvent()
        {
            Control.SpatialReferenceChanged -= OnControlValidated;
        }
    }
}
