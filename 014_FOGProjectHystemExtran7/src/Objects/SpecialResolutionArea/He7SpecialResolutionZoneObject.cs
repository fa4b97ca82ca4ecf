/*
 * Wraps one special resolution zone feature as a FOG object with an ID string and three float
 * properties whose names come from the group's constants. It also supplies the zone's editing
 * control and sends single-value checks to the structure's live-warning validators.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;


namespace FOG.Project.HystemExtran7.Objects.SpecialResolutionArea
{
    internal sealed class He7SpecialResolutionZoneObject : FogObject
    {
        public He7SpecialResolutionZoneObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("ResZoneID", FogObjectPropertyType.String));
            AddProperty(new InternalProperty(He7SpecialResolutionZoneObjectGroup.PROPERTY_TARGET_TRIANGLE_AREA, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7SpecialResolutionZoneObjectGroup.PROPERTY_GENERALIZATION_DISTANCE, FogObjectPropertyType.Float));
            AddProperty(new InternalProperty(He7SpecialResolutionZoneObjectGroup.PROPERTY_INTERPOLATION_SPACING, FogObjectPropertyType.Float));
            // Runs after all four AddProperty calls, so the initialisation sees the full property
            // set.
            this.InitReplacingNulls();
        }
        
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7SpecialResolutionZoneControl(this, Group.GroupName, this.Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // additionalValues is not used here; only this object, the property name and the value
            // reach the validator.
            return this.Structure.Validators.ValidateForLiveWarning(this, propertyName, value);      
        }
    }
}
