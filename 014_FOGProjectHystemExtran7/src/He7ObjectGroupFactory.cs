/*
 * Sets up the object groups of a HYSTEM-EXTRAN 7 project and gives the matching dialogs and
 * per-group editing controls. The constructor fills the inherited group list and then calls Init.
 * Init is given the same project as the groups. A derived dataset-rows updater supplies the
 * structure type of pipe elements, and the factory passes those requests on to it through a cast.
 * Group editing opens a dialog for the project. Single-group controls are picked by comparing
 * exact group-name strings.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Objects.Basin;
using FOG.Project.HystemExtran7.Objects.Boundary;
using FOG.Project.HystemExtran7.Objects.BoundaryCondition;
using FOG.Project.HystemExtran7.Objects.Breakline;
using FOG.Project.HystemExtran7.Objects.Building;
using FOG.Project.HystemExtran7.Objects.Building2D;
using FOG.Project.HystemExtran7.Objects.Catchment;
using FOG.Project.HystemExtran7.Objects.ControlSection;
using FOG.Project.HystemExtran7.Objects.ExternalArea;
using FOG.Project.HystemExtran7.Objects.FloodingZone;
using FOG.Project.HystemExtran7.Objects.Groundclass2DArea;
using FOG.Project.HystemExtran7.Objects.GroupEditing;
using FOG.Project.HystemExtran7.Objects.InfoPoint;
using FOG.Project.HystemExtran7.Objects.Inlet;
using FOG.Project.HystemExtran7.Objects.Measure;
using FOG.Project.HystemExtran7.Objects.SanitaryCatchment;
using FOG.Project.HystemExtran7.Objects.Soakaways;
using FOG.Project.HystemExtran7.Objects.SpecialResolutionArea;
using FOG.Project.HystemExtran7.Objects.StormWaterTreatment;
using FOG.Project.HystemExtran7.Objects.Structure;
using FOG.Project.HystemExtran7.Objects.Synchronization;
using FOG.Project.HystemExtran7.Objects.TerrainSection;
using FOG.Project.HystemExtran7.Objects.Valve;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Specialises the shared FOG group factory for HYSTEM-EXTRAN 7. It does this by supplying its
    /// own object groups, rows updater, editing dialog and group controls.
    /// </summary>
    public sealed class He7ObjectGroupFactory : FogObjectGroupFactory
    {
        /// <summary>
        /// Holds the project passed to the constructor. It is assigned only after Init returns, so
        /// it is still null for any code that reads it during Init.
        /// </summary>
        private readonly IFogProject m_project;

        /// <summary>
        /// Every group is built with the same project and with this factory as its owner, so each
        /// group can reach back to the factory that made it.
        /// </summary>
        public He7ObjectGroupFactory(IFogProject project)
        {
            m_objectGroups.Add(new He7ManholeObjectGroup(project, this));
            m_objectGroups.Add(new He7BasinObjectGroup(project, this));
            m_objectGroups.Add(new He7SoakawayObjectGroup(project, this));
            m_objectGroups.Add(new He7OutletObjectGroup(project, this));
            m_objectGroups.Add(new He7PipeObjectGroup(project, this));
            m_objectGroups.Add(new He7PipeLossObjectGroup(project, this));
            m_objectGroups.Add(new He7PumpObjectGroup(project, this));
            m_objectGroups.Add(new He7ValveObjectGroup(project, this));
            m_objectGroups.Add(new He7WeirObjectGroup(project, this));
            m_objectGroups.Add(new He7OrificeObjectGroup(project, this));
            m_objectGroups.Add(new He7QControllerObjectGroup(project, this));
            m_objectGroups.Add(new He7HControllerObjectGroup(project, this));
            m_objectGroups.Add(new He7ThrottleObjectGroup(project, this));
            m_objectGroups.Add(new He7ConnectionPointObjectGroup(project, this));
            m_objectGroups.Add(new He7CatchmentObjectGroup(project, this));
            m_objectGroups.Add(new He7SanitaryCatchmentObjectGroup(project, this));
            m_objectGroups.Add(new He7BuildingObjectGroup(project, this));
            m_objectGroups.Add(new He7RoadObjectGroup(project, this));
            m_objectGroups.Add(new He7GreenObjectGroup(project, this));
            m_objectGroups.Add(new He7WaterObjectGroup(project, this));
            m_objectGroups.Add(new He7VirtualAreaObjectGroup(project, this));
            m_objectGroups.Add(new He7PointFlowSourceObjectGroup(project, this));
            m_objectGroups.Add(new He7ExternalAreaObjectGroup(project, this));
            m_objectGroups.Add(new He7StromWaterTreatmentObjectGroup(project, this));
            m_objectGroups.Add(new HeStructureObjectGroup(project, this));
            m_objectGroups.Add(new He7InfoPointObjectGroup(project, this));
            m_objectGroups.Add(new He7BoundaryObjectGroup(project, this));
            m_objectGroups.Add(new He7BoundaryConditionObjectGroup(project, this));
            m_objectGroups.Add(new He7BreaklineObjectGroup(project, this));
            m_objectGroups.Add(new He7Groundclass2DAreaObjectGroup(project, this));
            m_objectGroups.Add(new He7InletObjectGroup(project, this));
            m_objectGroups.Add(new He7MeasureObjectGroup(project, this));
            m_objectGroups.Add(new He7Building2DObjectGroup(project, this));
            m_objectGroups.Add(new He7SpecialResolutionZoneObjectGroup(project, this));
            m_objectGroups.Add(new He7ControlSectionObjectGroup(project, this));
            m_objectGroups.Add(new He7TerrainSectionObjectGroup(project, this));
            m_objectGroups.Add(new He7FloodingZoneObjectGroup(project, this));

            // Init is called only after all thirty-seven groups have been added, so whatever it
            // does with m_objectGroups sees the complete list. Moving it above the Add calls would
            // change what it can see.
            Init(project);
            m_project = project;
        }

        /// <summary>
        /// Overrides the base hook that creates the rows updater. The concrete type returned here
        /// is the one that GetStructureTypeForElement later casts DatasetRowsUpdater back to.
        /// </summary>
        protected override IFogDatasetRowsUpdater InstantiateDatasetRowsUpdater()
        {
            return new He7DatasetRowsUpdater();
        }

        /// <summary>
        /// Gets the pipe structure type for an element by passing the call on to the HYSTEM-EXTRAN
        /// 7 rows updater. This factory does no lookup of its own.
        /// </summary>
        public HePipeStructureType GetStructureTypeForElement(IFogElement element)
        {
            // The cast works only while DatasetRowsUpdater holds an He7DatasetRowsUpdater. If it
            // held any other updater type, the cast would throw InvalidCastException instead of
            // returning a value.
            return ((He7DatasetRowsUpdater) DatasetRowsUpdater).GetStructureTypeForElement(element);
        }

        /// <summary>
        /// Opens the group-editing dialog for the whole project and passes showSelectedOnly through
        /// unchanged. The project's owner window handle is used as the parent, which keeps the
        /// dialog tied to the main window.
        /// </summary>
        public override void EditAllObjects(bool showSelectedOnly)
        {
            var dialog = new He7FogGroupEditingDialog(Project, showSelectedOnly);
            dialog.Show(Project.OwnerHWnd);
        }

        /// <summary>
        /// Maps a group name to a new editing control. The == comparisons are ordinal and
        /// case-sensitive, so "Weir" gives an He7WeirControl but "weir" falls through to null.
        /// Every call builds a fresh control, with null as its first argument, the name as given,
        /// and this factory.
        /// </summary>
        public override IFogGroupObjectControl GetGroupControl(string groupName)
        {
            if (groupName == "Basin")
            {
                return new He7BasinControl(null, groupName, this);
            }
            if (groupName == "Soakaway")
            {
                return new He7SoakawayControl(null, groupName, this);
            }
            if (groupName == "Manhole")
            {
                return new He7ManholeControl(null, groupName, this);
            }
            if (groupName == "Orifice")
            {
                return new He7OrificeControl(null, groupName, this);
            }
            if (groupName == "Outlet")
            {
                return new He7OutletControl(null, groupName, this);
            }
            if (groupName == "Pipe")
            {
                return new He7PipeControl(null, groupName, this);
            }
            // "PipeLosses" is a recognised name but has no control. It returns null just as an
            // unknown name does, so callers cannot tell the two apart.
            if (groupName == "PipeLosses")
            {
                return null;
            }
            if (groupName == "QController")
            {
                return new He7QControllerControl(null, groupName, this);
            }
            if (groupName == "HController")
            {
                return new He7HControllerControl(null, groupName, this);
            }
            if (groupName == "Throttle")
            {
                return new He7ThrottleControl(null, groupName, this);
            }
            if (groupName == "Pump")
            {
                return new He7PumpControl(null, groupName, this);
            }
            if (groupName == "Valve")
            {
                return new He7ValveControl(null, groupName, this);
            }
            if (groupName == "Weir")
            {
                return new He7WeirControl(null, groupName, this);
            }
            if (groupName == "Building")
            {
                return new He7BuildingControl(null, groupName, this);
            }
            if (groupName == "Road")
            {
                return new He7RoadControl(null, groupName, this);
            }
            if (groupName == "Green")
            {
                return new He7GreenControl(null, groupName, this);
            }
            if (groupName == "Water")
            {
                return new He7WaterControl(null, groupName, this);
            }
            if (groupName == "PointSource")
            {
                return new He7PointFlowSourceControl(null, groupName, this);
            }
            if (groupName == "VirtualArea")
            {
                return new He7VirtualAreaControl(null, groupName, this);
            }
            if (groupName == "StormwaterTreatment")
            {
                return new He7StormWaterTreatmentControl(null, groupName, this);
            }
            // Several keys from here on are plural, such as "ExternalAreas", "Boundaries" and
            // "Inlets". A caller passing the singular form gets null.
            if (groupName == "ExternalAreas")
            {
                return new He7ExternalAreaControl(null, groupName, this);
            }
            if (groupName == "Catchment")
            {
                return new He7CatchmentControl(null, groupName, this);
            }
            if (groupName == "SanitaryCatchment")
            {
                return new He7SanitaryCatchmentControl(null, groupName, this);
            }
            if (groupName == "Boundaries")
            {
                return new He7BoundaryControl(null, groupName, this);
            }
            if (groupName == "BoundaryConditions")
            {
                return new He7BoundaryConditionControl(null, groupName, this);
            }
            if (groupName == "Breaklines")
            {
                return new He7BreaklineControl(null, groupName, this);
            }
            if (groupName == "GroundtypeAreas")
            {
                return new He7Groundclass2DAreaControl(null, groupName, this);
            }
            if (groupName == "Inlets")
            {
                return new He7InletControl(null, groupName, this);
            }
            if (groupName == "Measures")
            {
                return new He7MeasureControl(null, groupName, this);
            }
            if (groupName == "SpecialResolutionZones")
            {
                return new He7SpecialResolutionZoneControl(null, groupName, this);
            }
            // Any name not matched above, including null or an empty string, ends here with no
            // control.
            return null;
        }
    }
}
