/*
 * A distinguishable item that receives a new id through AssignId.
 */
namespace FOG.Interfaces
{
    public interface IRenamable : IDistinguishable
    {
        void AssignId(string newId);
    }
}
