/*
 * Gives the connection-point validators a shared lookup that maps a connection-point ID to its
 * sewer type, or to null when the finder returns no type for that ID.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal abstract class He7BaseCompatibleConnectionPointValidator : FogCustomDependencyValidator
    {
        protected He7BaseCompatibleConnectionPointValidator(IFogProject project) : base(project)
        {
        }

        protected HeSewerType? TryGetConnectionPointSewerType(string connectionPointId)
        {
            // A new finder bound to the ConnectionPoint element is made on every call.
            var sewerTypeFinder = new HeConnectionPointsSewerTypeFinder {ConnectionPointElement = Structure["ConnectionPoint"]};
            var sewerTypes = sewerTypeFinder.GetConnectionPointTypes(new[] { connectionPointId });
            if (sewerTypes.Count == 0)
            {
                return null;
            }
            // Only one ID is passed in, so the first entry of the returned dictionary is taken as
            // its sewer type.
            return sewerTypes.Values.First();
        }
    }
}
