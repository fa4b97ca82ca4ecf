/*
 * A network path manhole entry that carries its array of structures.
 */
namespace FOG.Interfaces
{
    public interface IFogNetworkPathManhole : INetworkIdentifiableEx
    {
        IFogNetworkPathStructureArray Structures { get; }
    }
}
