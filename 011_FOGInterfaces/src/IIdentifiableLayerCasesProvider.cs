/*
 * A plugin provider that returns layer cases as pairs of a string key and a string array.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IIdentifiableLayerCasesProvider : IPluginMethodProvider
    {
        List<KeyValuePair<string, string[]>> GetIdentifiableLayerCases();
    }
}
