/*
 * Options for automatic assignment: a maximum distance, how locked and existing connections are
 * treated, whether only selected connection points count, and which connection point kinds
 * (combined, storm, sanitary) take part. BreakEachRunoffSourceConnectionsOfScope has no setter, so
 * implementations supply its value.
 */
namespace FOG.Interfaces {
    public interface IAutomaticAssigningOptions {
        double MaximumDistance { get; set; }

        bool OverrideLockedConnections { get; set; }

        bool RemoveExistingConnections { get; set; }

        bool SelectedConnectionPoints { get; set; }

        bool AssignToCombinedConnectionPoints { get; set; }

        bool AssignToStormConnectionPoints { get; set; }

        bool AssignToSanitaryConnectionPoints { get; set; }

        bool BreakEachRunoffSourceConnectionsOfScope { get; }
    }
}
