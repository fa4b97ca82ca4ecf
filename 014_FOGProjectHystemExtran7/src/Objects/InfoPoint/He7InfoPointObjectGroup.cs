/*
 * Object group for info points, bound to the Info element and keyed by Name, which turns existing
 * features into He7InfoPointObject instances and cannot be simply created.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.InfoPoint
{
    internal class He7InfoPointObjectGroup : He7ObjectGroup
    {
        public He7InfoPointObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, "Info", "Info",
                 "INFO", "Name", null);
            CanSimpleCreate = false;
            // The group lists its own element name, Info, among its associated group names.
            m_associatedGroupNames.Add("Info");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7InfoPointObject(parentGroup, feature, objectGroup, project);
        }
    }
}
