/*
 * The base of every plugin method provider; MethodType is the same kind of value
 * IPlugin.GetPluginMethodProviderByType takes.
 */
namespace FOG.Interfaces
{
    public interface IPluginMethodProvider
    {
        PluginMethodType MethodType { get; }
    }
}
