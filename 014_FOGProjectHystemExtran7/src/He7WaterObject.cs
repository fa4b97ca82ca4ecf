/*
 * Water area feature object that adds a Name property ahead of the inherited runoff-source
 * properties and opens a He7WaterControl as its editor. Initialize runs in the constructor, after
 * the base constructor has set up the connections model.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7WaterObject : He7RealGeometrySiteAreaRunoffSourceObject
    {
        public He7WaterObject(
            string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        protected override void InitializeProperties()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            // Name is registered before the base properties, so it comes first in the property
            // list.
            base.InitializeProperties();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            // The editor gets this object together with its group's name and factory.
            return new He7WaterControl(this, Group.GroupName, Group.GroupFactory);
        }
    }
}
