/*
 * Holds the choices made in the assignment options dialog. A new instance has mode None, both
 * flags false and Distance 0.
 */
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    internal class AssignmentOptions : IAssignmentOptions
    {
        public AssignmentMode AssignmentMode { get; set; }

        public bool ApplyOnlyOnManholesWithoutStructure { get; set; }

        public bool ApplyOnlyWhereManholeInvertHigherThanPipeInvert { get; set; }

        public double Distance { get; set; }
    }
}
