/*
 * Road site area built from a geodatabase feature. It registers a Name property before the base
 * runoff-source properties, which is the field He7RoadControl's find strategy searches, and it
 * uses He7RoadControl as its editor.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7RoadObject : He7RealGeometrySiteAreaRunoffSourceObject
    {
        public He7RoadObject(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature, IFogObjectGroup objectGroup,
                             IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        protected override void InitializeProperties()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            base.InitializeProperties();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7RoadControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
