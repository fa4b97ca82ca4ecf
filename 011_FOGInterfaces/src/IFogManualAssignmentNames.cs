/*
 * Feature names found for assignment, with a flag telling whether empty names were skipped.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentNames : IEnumerable<ISimplifiedRowName>
    {
        IEnumerable<ISimplifiedRowName> Content { get; }

        bool WereEmptyNamesFoundAndIgnored { get; }
    }
}
