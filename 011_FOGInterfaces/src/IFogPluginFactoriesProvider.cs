/*
 * Holds the plugin factories and creates an array of application triggers.
 */
namespace FOG.Interfaces
{
    public interface IFogPluginFactoriesProvider
    {
        IFogPluginFactories PluginFactories { get; set; }

        IFogApplicationTrigger[] CreateApplicationTriggers();
    }
}
