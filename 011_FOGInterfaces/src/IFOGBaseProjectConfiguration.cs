/*
 * A configuration that loads itself from XML and returns a bool result.
 */
namespace FOG.Interfaces
{
public interface IFOGBaseProjectConfiguration
{
    bool LoadXMLConfiguration();
}
}
