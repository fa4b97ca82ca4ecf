/*
 * Defines the group for green site areas under the group key "Green", keyed by Name. Each existing
 * feature becomes a He7GreenObject bound to this group and the project.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;

using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7GreenObjectGroup : He7SiteAreaRunoffSourceObjectGroup
    {
        public He7GreenObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
            : base(project)
        {
            // The base constructor has already received the project when Init registers the
            // group's names, editor title and Name key field.
            Init(project, groupFactory, this, "Green",
                Resources.GREEN_GROUP_NAME, Resources.GREEN_EDITOR_TITLE, "Name", "Name");
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Green");
        }
        //================================ Class Methods
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7GreenObject(parentGroup, feature, this, m_project);
        }
    }
}
