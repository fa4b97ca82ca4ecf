/*
 * Object group for water areas, registered under the name Water with resource texts and Name used
 * for both key arguments. It allows no simple creation and lists Water as an associated group
 * name. Existing features are wrapped as He7WaterObject instances.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7WaterObjectGroup : He7SiteAreaRunoffSourceObjectGroup
    {
        public He7WaterObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
            : base(project)
        {
            Init(project, groupFactory, this, "Water", Resources.WATER_GROUP_NAME, Resources.WATER_EDITOR_TITLE, "Name", "Name");
            // Simple creation is turned off for this group.
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Water");
        }

        protected override IFogObject CreateObjectAsExisting(
            string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The group itself and its stored project are passed on in place of the objectGroup
            // and project arguments.
            return new He7WaterObject(parentGroup, feature, this, m_project);
        }
    }
}
