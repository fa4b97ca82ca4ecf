/*
 * Extends IAdjustLevels with one method that takes a caption and an AssignmentMode and returns an
 * ICommandResult.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7AdjustLevels : IAdjustLevels
    {
        // Methods
        ICommandResult AdjustManholeSurfaceLevelToGroundLevel(string caption, AssignmentMode mode);
    }
}
