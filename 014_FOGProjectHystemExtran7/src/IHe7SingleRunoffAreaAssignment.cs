/*
 * Adds a read-only CanAssign flag to the generic single-connection runoff area assignment.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SingleRunoffAreaAssignment : IFogSingleConnectionRunoffAreaAssignment
    {
        bool CanAssign { get; }
    }
}
