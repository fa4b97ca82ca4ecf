/*
 * Registers the BoundaryConditions group, keyed by Name, and creates He7BoundaryConditionObject
 * instances from existing features. Simple creation is disabled for this group.
 */
#region File_Header
#endregion

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.BoundaryCondition
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Implementation of IFogObjectGroup for Boundary condition.
    /// </summary>
    internal class He7BoundaryConditionObjectGroup : FogObjectGroup
    {
        public He7BoundaryConditionObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // The same resource string serves as both the group name and the editor title, and
            // Name is the identifying field.
            Init(project, groupFactory, this, 
                "BoundaryConditions", 
                Resources.BOUNDARY_CONDITION_GROUP_NAME, 
                Resources.BOUNDARY_CONDITION_GROUP_NAME,
                "Name", 
                null);
            // Simple creation is off, so boundary conditions are not created through the simple
            // create path of this group.
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("BoundaryConditions");
        }

        #region Overrides
        /// <summary>
        /// Passes the given group and project straight through to the new object.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7BoundaryConditionObject(parentGroup, feature, objectGroup, project);
        }
        #endregion
    }
}
