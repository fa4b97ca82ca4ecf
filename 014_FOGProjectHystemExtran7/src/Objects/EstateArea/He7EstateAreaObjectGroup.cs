/*
 * Object group for new estate areas, built on the runoff object group with the estate ID as both
 * key fields, no simple creation, no runoff object dataset, and objects created as
 * He7EstateAreaObject instances.
 */
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.EstateArea
{
    internal sealed class HE7EstateAreaObjectGroup : He7RunoffObjectGroup
    {
        public HE7EstateAreaObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            Init(project, groupFactory, this, 
                He7StructureConstants.NewEstateAreas.ELEMENT_NAME, 
                Resources.ESTATE_AREAS_GROUP_NAME, 
                Resources.ESTATE_AREAS_EDITOR_TITLE,
                He7StructureConstants.NewEstateAreas.ID, 
                He7StructureConstants.NewEstateAreas.ID);
            CanSimpleCreate = false;
            m_associatedGroupNames.Add(He7StructureConstants.NewEstateAreas.ELEMENT_NAME);

            RunoffObjectDataset = null;
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are not used; this group and its stored
            // project are passed instead.
            return new He7EstateAreaObject(parentGroup, feature, this, m_project);
        }
    }
}
