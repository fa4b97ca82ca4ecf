/*
 * Adds an integer OID, which is the first argument of the longer Set overloads on manholes and
 * pipes.
 */
namespace FOG.Interfaces
{
    public interface INetworkIdentifiableEx : INetworkIdentifiable
    {
        int OID { get; set; }
    }
}
