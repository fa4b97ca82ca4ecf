/*
 * Defines the object group for manholes, keyed by ManholeID. The constructor initializes the
 * group, turns off simple creation, and registers both the associated groups (pipes, basins,
 * soakaways, outlets, pumps, external areas, inlets) and geometric links to pipes, basins,
 * soakaways and outlets. The factory overrides wrap each existing feature in a He7ManholeObject
 * and supply He7ManholeGroupEditing for group editing.
 */
using System;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;

using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Objects.Manhole;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Object group for manholes (Manhole) consisting of
    /// all objects in the 'manhole' network. This includes
    /// overflow structures such as basins, soakaways, and outlet 
    /// structures.
    /// </summary>
    internal sealed class He7ManholeObjectGroup : He7ObjectGroup
    {

        #region Constructors

        /// <summary>
        /// Constructs a new object group for manholes.
        /// </summary>
        /// <param name="project">Parent project</param>
        /// <param name="groupFactory">Parent group factory</param>
        public He7ManholeObjectGroup( IFogProject project, IFogObjectGroupFactory groupFactory )
        {
            Init( project, groupFactory, this, "Manhole",
                Resources.MANHOLE_GROUP_NAME, Resources.MANHOLE_EDITOR_TITLE, "ManholeID", null );
            this.CanSimpleCreate = false;
            m_associatedGroupNames.Add( "Manhole" );
            InitiateAssociatedGroups();

            // Pipes link to a manhole at their end vertices; basins, soakaways and outlets each
            // link at one vertex. These three are the group names that He7ManholeObject reacts to
            // when a structure is created or deleted.
            this.LinkGeometry( "Pipe", fogGeometricallyLinkType.LinkToEndVertices );
            this.LinkGeometry( "Basin", fogGeometricallyLinkType.LinkToOneVertex );
            this.LinkGeometry( "Soakaway", fogGeometricallyLinkType.LinkToOneVertex );
            this.LinkGeometry( "Outlet", fogGeometricallyLinkType.LinkToOneVertex );

            this.ExtraObjectCount = 1; // This is an "extra big" group!
        }

        #endregion Constructors

        /// <summary>
        /// Called for each existing feature; the group hands itself and the project to the new
        /// object.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting( string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project )
        {
            return new He7ManholeObject( parentGroup, feature, objectGroup, project );
        }

        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            return new He7ManholeGroupEditing();
        }

        #region private methods

        private void InitiateAssociatedGroups()
        {
            // A pipe refers to a manhole through two fields, FromManholeID and ToManholeID. Basin
            // and soakaway both use BasinID. Basins, soakaways and outlets are registered as
            // containment, while the other groups are weak containment.
            this.AddMultiAssociatedGroup( "Pipe", "FromManholeID",
                 "ToManholeID", fogGroupAssociationType.WeakContainment );
            this.AddAssociatedGroup( "Basin", "BasinID", fogGroupAssociationType.Containment );
            this.AddAssociatedGroup( "Soakaway", "BasinID", fogGroupAssociationType.Containment );
            this.AddAssociatedGroup( "Outlet", "OutletID", fogGroupAssociationType.Containment );
            this.AddAssociatedGroup( "Pump", "ControlManholeID", fogGroupAssociationType.WeakContainment );
            this.AddAssociatedGroup( "ExternalAreas", "ManholeId", fogGroupAssociationType.WeakContainment );
            this.AddAssociatedGroup( "Inlets", "ManholeConnection", fogGroupAssociationType.WeakContainment );
        }
        #endregion private methods
    }
}
