using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    /// <summary>
    /// A predicate on the connections of a set of catchments.
    /// </summary>
    /// <param name="connections">
    /// The connections.
    /// </param>
    /// <param name="catchmentIds">
    /// The catchment identifiers.
    /// </param>
    internal delegate bool CatchmentsPredicate(IFogConnectionTableRowCollection connections, HashSet<string> catchmentIds);
}
