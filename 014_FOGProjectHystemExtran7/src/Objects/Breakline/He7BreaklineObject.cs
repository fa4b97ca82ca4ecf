/*
 * Represents one breakline feature as a project object with a Name string and a SegmentClass field
 * looked up by ID in the SegmentClass table. It opens He7BreaklineControl as its editor and routes
 * value checks to the structure's live-warning validators.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.Breakline
{
    internal sealed class He7BreaklineObject : FogObject
    {
        public He7BreaklineObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            var segmentClass = new InternalProperty("SegmentClass", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("SegmentClass", "ID") };
            AddProperty(segmentClass);
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7BreaklineControl(this, Group.GroupName, Group.GroupFactory);
        }
        
        public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // additionalValues is not passed on; only the object, the property name and the new
            // value reach the validators.
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }

    }
}
