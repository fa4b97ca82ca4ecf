/*
 * Registers the TerrainSections object group, keyed by TerrainSectionID, and builds a
 * He7TerrainSectionObject for each existing feature.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.TerrainSection
{
    internal sealed class He7TerrainSectionObjectGroup : FOG.Project.Objects.FogObjectGroup
    {
        public He7TerrainSectionObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory) 
        {
            Init(project, groupFactory, this, "TerrainSections", 
                Properties.Resources.TERRAIN_SECTIONS_GROUP_NAME, 
                Properties.Resources.TERRAIN_SECTIONS_EDITOR_TITLE, "TerrainSectionID", null);
            // Simple creation is turned off, and the group lists its own name among its associated
            // groups.
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("TerrainSections");
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, ESRI.ArcGIS.Geodatabase.IFeature feature,
            IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7TerrainSectionObject(parentGroup, feature, objectGroup, project);
        }
    }
}
