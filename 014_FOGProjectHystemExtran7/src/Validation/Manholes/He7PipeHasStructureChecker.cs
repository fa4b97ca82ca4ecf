/*
 * Treats a pipe as having a structure when any of five structure associations exists.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.Manholes
{
    internal sealed class He7PipeHasStructureChecker : IHe7HasStructureChecker
    {
        public bool HasStructure(IFogObject pipe) => pipe.HasAnyAssociationFromList("Weir", "Pump", "Orifice", "Throttle", "Valve");
    }
}
