/*
 * Checks and saves group edits of runoff source objects: OnSaving reads the assignments the edited
 * objects imply from the group's group-editing runoff dataset, validates them for inconsistent
 * connections and keeps them in a field. OnSaved runs the base save, then the overridable geometry
 * hook, then rebuilds connection visualization for the area IDs of the kept assignments. OnSaving
 * must run before OnSaved, because OnSaved reads the array that OnSaving stores.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.Objects.RunoffSource.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource;

internal abstract class He7RunoffSourceGroupEditing: He7InletAwareGroupEditing
{
    protected HashSet<HeConnectionVisualizationRow> m_approvedTableRows;
    /// <summary>
    /// Carries the assignments collected in OnSaving over to OnSaved, within one save of this
    /// instance.
    /// </summary>
    private IFogRunoffAreaAssignment[] m_newAssignmentsRegistered;

    public override void OnSaving(IFogElementGroupEditing groupDescription)
    {
        var assignments = CollectExistingAssignments(groupDescription).ToArray();
        ValidateInconsistentAssignments(assignments);
        // Stored only after validation has run, so OnSaved works from the assignments that were
        // checked.
        m_newAssignmentsRegistered = assignments;

        base.OnSaving(groupDescription);
    }

    private IEnumerable<IFogRunoffAreaAssignment> CollectExistingAssignments(IFogElementGroupEditing groupDescription)
    {
        // The cast needs the element's object group to implement IHe7RunoffObjectGroup; any other
        // group throws InvalidCastException here.
        return ((IHe7RunoffObjectGroup)groupDescription.Element.FogObjectGroup).GroupRunoffObjectDataset
            .ReadExistingAssignments(groupDescription);
    }

    private void ValidateInconsistentAssignments(IEnumerable<IFogRunoffAreaAssignment> assignments)
    {
        var validator = new He7InconsistentConnectionValidator(Structure);
        validator.Validate(GroupName, assignments);
    }

    public override void OnSaved(IFogElementGroupEditing groupDescription)
    {
        base.OnSaved(groupDescription);

        // Geometries are updated before connection visualization is rebuilt.
        UpdateGeometries();

        if (m_newAssignmentsRegistered.Length != 0)
        {
            UpdateConnections(m_newAssignmentsRegistered);
        }
    }

    protected virtual void UpdateGeometries()
    {
    }

    private void UpdateConnections(IEnumerable<IFogRunoffAreaAssignment> newAssignments)
    {
        IList<string> sourceIds = newAssignments.Select(a => a.AreaId).ToList();
        // An empty ID list returns without starting a visualization build.
        if (sourceIds.Count == 0) return;

        SynchronizeConnectionVisualization(sourceIds);
    }

    private void SynchronizeConnectionVisualization(IEnumerable<string> sourceIds)
    {
        // The builder is limited to the collected area IDs within this group's structure element,
        // so only those areas' visualization is rebuilt.
        new He7AssignmentVisualizationBuilder()
        {
            Structure = Structure,
            Areas = new HeItemsForConnectionLineVisualization(Structure[GroupName]) { Ids = sourceIds }
        }.Build();
    }
}
