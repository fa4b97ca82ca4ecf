/*
 * Registers the Boundaries group, keyed by BoundaryID, and creates He7BoundaryObject instances
 * from existing features. Simple creation is turned off, so the group only wraps features that
 * already exist.
 */
#region File_Header
#endregion

using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Objects.Boundary
{
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Implementation of <see cref="IFogObjectGroup"/> for Boundaries.
    /// </summary>
    internal class He7BoundaryObjectGroup : FogObjectGroup
    {
        #region Constructor

        public He7BoundaryObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // Unlike the basin group, the last Init argument is null here.
            Init(project, groupFactory, this, 
                "Boundaries", 
                Resources.BOUNDARY_GROUP_NAME, 
                Resources.BOUNDARY_EDITOR_TITLE,
                "BoundaryID",
                null);
            // Simple creation is off, so boundaries are not created through the simple create path
            // of this group.
            CanSimpleCreate = false;
            m_associatedGroupNames.Add("Boundaries");
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Passes the given group and project straight through to the new object.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7BoundaryObject(parentGroup, feature, objectGroup, project);
        }

        #endregion
    }
}
