/*
 * A plugin method provider that returns the topology rules for a structure.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface ITopologyProvider : IPluginMethodProvider
    {
        List<IFogTopologyRule> GetTopologyRules(IFogStructure structure);
    }
}
