/*
 * Declares a factory that builds a manual assignment source from a strategy, a source name and
 * existing connections.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public interface IManualAssignmentSourceConstructor
    {
        IManualAssignmentSource ConstructAssignmentSource(IFogManualAssignmentStrategy assignmentStrategy,
            ISimplifiedRowName sourceName, IFogRunoffSourceAssignmentDomain existingConnections);
    }
}
