/*
 * Gives a network object a settable string ID; IManholeObject and IPipeObject implement it.
 */
namespace FOG.Interfaces
{
    public interface INetworkIdentifiable
    {
        string ID { get; set; }
    }
}
