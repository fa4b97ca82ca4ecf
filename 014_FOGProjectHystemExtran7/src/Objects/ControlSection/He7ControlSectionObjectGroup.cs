/*
 * Registers control sections as an object group keyed on ControlSectionID, and turns each existing
 * feature loaded for the group into a He7ControlSectionObject. Simple creation is switched off,
 * and the group lists its own name among its associated groups.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.ControlSection
{
    internal sealed class He7ControlSectionObjectGroup : FogObjectGroup
    {
        public He7ControlSectionObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // The group key "ControlSections" must match the name added to m_associatedGroupNames
            // below; the display name and editor title come from resources.
            Init(project, groupFactory, this, "ControlSections", Resources.CONTROL_SECTIONS_GROUP_NAME, Resources.CONTROL_SECTIONS_EDITOR_TITLE,
                "ControlSectionID", null);

            CanSimpleCreate = false;
            m_associatedGroupNames.Add("ControlSections");
        }

        /// <summary>
        /// Ignores no argument: the feature, group and project are passed straight to the object,
        /// unlike the external area group, which passes itself and m_project.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7ControlSectionObject(parentGroup, feature, objectGroup, project);
        }
    }
}
