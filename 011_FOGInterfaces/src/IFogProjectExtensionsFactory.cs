/*
 * Creates the project triggers for a given extension object.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectExtensionsFactory
    {
        IFogApplicationTrigger[] CreateProjectTriggers(IBelnoTra extension);
    }
}
