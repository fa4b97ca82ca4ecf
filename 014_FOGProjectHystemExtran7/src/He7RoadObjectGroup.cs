/*
 * Defines the road group of runoff-source site areas. The constructor registers it under the
 * "Road" key with resource-based names and marks it as associated with itself. Existing features
 * are loaded through the override that wraps each one as a road object.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    sealed class He7RoadObjectGroup : He7SiteAreaRunoffSourceObjectGroup
    {
        public He7RoadObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory) : base(project)
        {
            Init(project, groupFactory, this, "Road", Resources.ROAD_GROUP_NAME, Resources.ROAD_EDITOR_TITLE, "Name", "Name");
            CanSimpleCreate = false;
            // Lists this group's own "Road" key among its associated group names.
            m_associatedGroupNames.Add("Road");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            // Passes this group and the stored m_project, not the objectGroup and project
            // arguments, so each loaded road object belongs to this group.
            return new He7RoadObject(parentGroup, feature, this, m_project);
        }
    }
}
