/*
 * Manager group for building objects. Its constructor registers the building element, localized
 * names and id fields, then turns off simple creation. Stored features are turned into building
 * objects owned by this group.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.Objects.SiteAreas;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Class represents manager for building objects.
    /// </summary>
    internal sealed class He7BuildingObjectGroup : He7SiteAreaRunoffSourceObjectGroup
    {
        public He7BuildingObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
            : base(project)
        {
            // The building id constant is passed for both of the last two arguments.
            Init(project, groupFactory, this, He7StructureConstants.Buildings.ELEMENT_NAME,
                       Resources.BUILDING_GROUP_NAME, 
                       Resources.BUILDING_EDITOR_TITLE,
                       He7StructureConstants.Buildings.ID,
                       He7StructureConstants.Buildings.ID);
            // CanSimpleCreate is turned off for this group.
            CanSimpleCreate = false;
            // Registers the building element name among the names this group is associated with.
            m_associatedGroupNames.Add(He7StructureConstants.Buildings.ELEMENT_NAME);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature,
                                                               IFogObjectGroup objectGroup, IFogProject project)
        {
            // Passes this group and the stored m_project, not the objectGroup and project
            // arguments, to the new object.
            return new He7BuildingObject(parentGroup, feature, this, m_project);
        }
    }
}
