/*
 * Makes the connection point position rule use HeConnectionPointGeometrySynchronizer for the given
 * structure.
 */
using FOG.Interfaces;
using FOG.Project.Objects.Synchronization.Rules;

namespace FOG.Project.HystemExtran7.Objects.Synchronization
{
    class He7UpdateConnectionPointPositionRule : UpdateConnectionPointPositionRule
    {
        protected override IConnectionPointGeometrySynchronizer InstantiateNewGeometrySynchronizer(IFogStructure structure)
        {
            return new HeConnectionPointGeometrySynchronizer(structure);
        }
    }
}
