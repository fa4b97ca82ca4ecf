/*
 * Anything that exposes a read-only string ID to tell instances apart.
 */
namespace FOG.Interfaces
{
public interface IDistinguishable
{
    string ID
    {
        get;
    }
}
}
