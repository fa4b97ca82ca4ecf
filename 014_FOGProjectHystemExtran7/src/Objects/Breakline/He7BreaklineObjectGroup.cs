/*
 * Defines the Breaklines object group, which wraps existing breakline features in
 * He7BreaklineObject instances, keys them by Name and does not allow simple creation of new
 * objects.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.Breakline
{
    internal sealed class He7BreaklineObjectGroup : FogObjectGroup
    {
        public He7BreaklineObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // Breaklines is the element name; the group name and editor title come from resources.
            Init(project, groupFactory, this, "Breaklines", Resources.BREAKLINE_GROUP_NAME,
                Resources.BREAKLINE_EDITOR_TITLE, "Name");
            CanSimpleCreate = false;
            // Lists the group's own element name among its associated groups.
            m_associatedGroupNames.Add("Breaklines");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project)
        {
            return new He7BreaklineObject(parentGroup, feature, objectGroup, project);
        }
    }
}
