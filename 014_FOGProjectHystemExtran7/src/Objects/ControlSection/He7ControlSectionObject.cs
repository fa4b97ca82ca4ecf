/*
 * Wraps a control section feature as an editable object with one string property,
 * ControlSectionID, and sends every value check to the structure's live-warning validator; its
 * editor control is built from the object's own group name and group factory.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.ControlSection
{
    internal sealed class He7ControlSectionObject : FogObject
    {
        public He7ControlSectionObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("ControlSectionID", FogObjectPropertyType.String));

            // Runs after the property is registered, the same order the external area object uses:
            // properties first, then null replacement.
            InitReplacingNulls();
        }


        protected override IFogObjectControl InstantiateControl()
        {
            return new He7ControlSectionControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // Overridden in order to allow displaying a live warning for non-null constrained values.
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }
    }
}
