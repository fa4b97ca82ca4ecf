/*
 * Names a plugin, lists its method providers and creates an IPlugin for a given structure.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPluginFactory
    {
        string PluginName { get; }
        List<IPluginMethodProvider> PluginMethods { get; }

        IPlugin InstantiatePlugin(IFogStructure structure);
    }
}
