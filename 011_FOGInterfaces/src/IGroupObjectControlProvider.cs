/*
 * A plugin method provider that returns a group object control for a factory and a group name.
 */
namespace FOG.Interfaces
{
    public interface IGroupObjectControlProvider : IPluginMethodProvider
    {
        IFogGroupObjectControl GetObjectControl(IFogObjectGroupFactory objectGroupFactory, string groupName);
    }
}
