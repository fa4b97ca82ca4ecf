/*
 * Wraps a terrain section feature as an object with one string property, TerrainSectionID. It
 * supplies He7TerrainSectionControl as its control and checks values through the structure's live
 * warning validators.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.TerrainSection
{
    internal sealed class He7TerrainSectionObject : FogObject
    {
        public He7TerrainSectionObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            AddProperty(new InternalProperty("TerrainSectionID", FogObjectPropertyType.String));
            InitReplacingNulls();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7TerrainSectionControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            // additionalValues is not passed on; only the object, the property name and the value
            // are checked.
            return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
        }
    }
}
