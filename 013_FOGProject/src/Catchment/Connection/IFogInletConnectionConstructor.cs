/*
 * A contract for adding connections from a set of area IDs to one connection point.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection
{
    public interface IFogInletConnectionConstructor
    {
        void AddConnectionsToAreas(HashSet<string> areaIds, string connectionPointId);
    }
}
