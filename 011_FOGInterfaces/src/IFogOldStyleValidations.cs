/*
 * Read-only view of layer validation definitions with their count.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogOldStyleValidations
    {
        IEnumerable<IFogLayerValidationDefinition> Definitions { get; }

        int DefinitionsCount { get; }
    }
}
