/*
 * Exposes a plugin factory and its method providers, found by PluginMethodType value or by
 * provider type.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IPlugin
    {
        IPluginFactory PluginFactory { get; }
        List<IPluginMethodProvider> PluginMethods { get; }

        IPluginMethodProvider GetPluginMethodProviderByType(PluginMethodType pluginMethodType);
        IPluginMethodProvider GetPluginMethodProviderByType<T>() where T : IPluginMethodProvider;
    }
}
