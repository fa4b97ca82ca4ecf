/*
 * Applies its key to an IKeyConcerned, the counterpart that accepts a string key.
 */
namespace FOG.Interfaces
{
    public interface IKeyholder
    {
        void ApplyKey(IKeyConcerned keyConcerned);
    }
}
