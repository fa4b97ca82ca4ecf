/*
 * Returns the expected engine version and finds all valid engine locations for a given expected
 * version.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7
{
    public interface IHe7SimulationEngineVersionsLocator
    {
        IEnumerable<IHe7SimulationEngineLocation> FindAllValidEngineLocations(System.Version expectedVersion);

        System.Version GetExpectedEngineVersion();
    }
}
