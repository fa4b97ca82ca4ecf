/*
 * Defines the Building site-area runoff source group, keyed by Name, whose existing features
 * become He7BuildingObject instances.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.Building
{
    internal sealed class He7BuildingObjectGroup : He7SiteAreaRunoffSourceObjectGroup
    {
        public He7BuildingObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
            : base(project)
        {
            Init(project, groupFactory, this, "Building",  Resources.BUILDING_GROUP_NAME, Resources.BUILDING_EDITOR_TITLE, "Name", "Name");
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Building");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project)
        {
            // The new object gets this group and the stored project rather than the objectGroup
            // and project arguments.
            return new He7BuildingObject(parentGroup, feature, this, m_project);
        }
    }
}
