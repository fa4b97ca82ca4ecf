/*
 * Sets up the pipe object group for the HystemExtran7 project. The constructor registers the group
 * through Init, sets two base-class options, then records which other groups pipes are associated
 * with and how each one's geometry is linked to a pipe. Existing pipe features are wrapped as
 * He7PipeObject instances, and group editing goes through He7PipeGroupEditing.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Class FOG.Project.HystemExtran7.He7PipeObjectGroup
    /// </summary>
    sealed class He7PipeObjectGroup : Objects.He7ObjectGroup
    {
        /// <summary>
        /// Makes the pipe id field name from StructureConstants available to other classes in this
        /// assembly.
        /// </summary>
        internal const string FIELD_PIPEID = StructureConstants.Pipes.PIPE_ID;
        public He7PipeObjectGroup(IFogProject project,
            IFogObjectGroupFactory groupFactory)
        {
            // Passes this group itself as the group reference, "Pipe" as its key, localized
            // resources for the group name and editor title, and "PipeID" as the id field.
            Init(project, groupFactory, this, "Pipe", 
                Resources.PIPE_GROUP_NAME, Resources.PIPE_EDITOR_TITLE,
                "PipeID", null);
            CanSimpleCreate = false;
            ExtraObjectCount = 1;
            InitializeAssociatedGroups();
            InitializeGeometryLinks();
        }

        /// <summary>
        /// Ignores the objectGroup and project arguments and builds the object from this group and
        /// its stored m_project.
        /// </summary>
        protected override IFogObject CreateObjectAsExisting(string parentGroup,
                                              IFeature feature,
                                              IFogObjectGroup objectGroup,
                                              IFogProject project)
        {
            return new He7PipeObject(parentGroup, feature, this, m_project);
        }

        private void InitializeAssociatedGroups()
        {
            // The group lists itself first among its associated group names.
            m_associatedGroupNames.Add("Pipe");
            // Manhole is associated through two fields: both FromManholeID and ToManholeID match
            // ManholeID, so a pipe relates as child to the manhole at each end.
            AddMultiAssociatedGroup("Manhole", "FromManholeID",
                                    "ManholeID",
                                    "ToManholeID",
                                    "ManholeID",
                                    fogGroupAssociationType.atChild);
            // Weir, Pump, Orifice and ConnectionPoint are parents keyed by a single id field.
            AddAssociatedGroup("Weir", "WeirID",
                                    fogGroupAssociationType.atParent);
            AddAssociatedGroup("Pump", "PumpID",
                                    fogGroupAssociationType.atParent);
            AddAssociatedGroup("Orifice", "OrificeID",
                                    fogGroupAssociationType.atParent);
            AddAssociatedGroup("ConnectionPoint",
                                    "ConnectionPointID",
                                    fogGroupAssociationType.atParent);
            // Valve, QController, HController and Throttle give PipeID plus their own id field.
            AddAssociatedGroup("Valve",
                               "PipeID", "ValveID",
                               fogGroupAssociationType.atParent);
            AddAssociatedGroup("QController",
                               "PipeID", "QControllerID",
                               fogGroupAssociationType.atParent);
            AddAssociatedGroup("HController",
                               "PipeID", "HControllerID",
                               fogGroupAssociationType.atParent);
            AddAssociatedGroup("Throttle",
                               "PipeID", "ThrottleID",
                               fogGroupAssociationType.atParent);
            // PipeLosses matches on Name instead of an id field.
            AddAssociatedGroup("PipeLosses", "PipeID", "Name",
                               fogGroupAssociationType.atParent);
            // StormwaterTreatment is the only child here besides Manhole, matched through InletID.
            AddAssociatedGroup("StormwaterTreatment", "InletID",
                               fogGroupAssociationType.atChild);

        }

        private void InitializeGeometryLinks()
        {
            // Pipes and manholes keep independent geometry. Most structure groups depend on a
            // point, while ConnectionPoint prefers a dependent line. PipeLosses and
            // StormwaterTreatment get no geometry link.
            LinkGeometry("Pipe",
                         fogGeometricallyLinkType.glIndependent);
            LinkGeometry("Manhole",
                         fogGeometricallyLinkType.glIndependent);

            LinkGeometry("Weir", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("Pump", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("Orifice", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("ConnectionPoint", fogGeometricallyLinkType.glPreferDependentLine);
            LinkGeometry("Valve", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("QController", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("HController", fogGeometricallyLinkType.glDependentPoint);
            LinkGeometry("Throttle", fogGeometricallyLinkType.glDependentPoint);
        }

        protected override IFogObjectGroupEditing InstantiateGroupEditingManager()
        {
            // Returns a new editing manager on each call.
            return new Objects.Pipe.He7PipeGroupEditing();
        }
    }
}
