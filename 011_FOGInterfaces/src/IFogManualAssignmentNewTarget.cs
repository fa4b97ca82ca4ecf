/*
 * Pairs the target row name of a new assignment with its target class.
 */
namespace FOG.Interfaces
{
    public interface IFogManualAssignmentNewTarget
    {
        ISimplifiedRowName TargetName { get; set; }

        IFogAssignTargetClass TargetClass { get; set; }
    }
}
