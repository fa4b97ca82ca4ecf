/*
 * Registers the special resolution zone group with the project and the group factory, keyed on the
 * "ResZoneID" field. Each existing feature of the group is turned into a
 * He7SpecialResolutionZoneObject, which takes its float property names from the constants declared
 * here.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geodatabase;


namespace FOG.Project.HystemExtran7.Objects.SpecialResolutionArea
{
    internal sealed class He7SpecialResolutionZoneObjectGroup : FogObjectGroup
    {
        /// <summary>
        /// These aliases let the zone object name its three float properties through the group
        /// rather than through the structure constants directly.
        /// </summary>
        internal const string PROPERTY_TARGET_TRIANGLE_AREA = He7StructureConstants.SpecialResolutionZones.TARGET_TRIANGLE_AREA;
        internal const string PROPERTY_GENERALIZATION_DISTANCE = He7StructureConstants.SpecialResolutionZones.GENERALIZATION_DISTANCE;
        internal const string PROPERTY_INTERPOLATION_SPACING = He7StructureConstants.SpecialResolutionZones.INTERPOLATION_SPACING;

        public He7SpecialResolutionZoneObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory) : base()
        {
            // The group passes itself as the third argument. The same resource string is used for
            // both name parameters, and "ResZoneID" matches the ID property the zone object
            // declares.
            base.Init(project, 
                      groupFactory,
                      this, 
                      He7ObjectGroupCollection.SpecialResolutionZones,
                      Resources.SPECIAL_RESOLUTION_ZONE_GROUP_NAME,
                      Resources.SPECIAL_RESOLUTION_ZONE_GROUP_NAME, 
                      "ResZoneID");            
                      
            // Simple creation is switched off for this group.
            this.CanSimpleCreate = false;
            // The group lists its own name among its associated group names.
            m_associatedGroupNames.Add(He7ObjectGroupCollection.SpecialResolutionZones);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {            
            return new He7SpecialResolutionZoneObject(parentGroup, feature, objectGroup, project);
        }
    }
}
