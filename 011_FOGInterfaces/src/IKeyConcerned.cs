/*
 * Receives a string key; IKeyholder.ApplyKey takes an object of this type.
 */
namespace FOG.Interfaces
{
    public interface IKeyConcerned
    {
        void ApplyKey(string key);
    }
}
