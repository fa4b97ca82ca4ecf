/*
 * Generates unique IDs. It is seeded with the IDs of existing elements, extended with newly
 * created ones and can be reset, and it returns the known IDs as a set.
 */
namespace FOG.Interfaces
{
    public interface IFogNamingStrategy
    {
        void InitializeWithExistingIds(params IFogElement[] elements);
        void AppendNewlyCreatedId(string id);
        void ResetGenerator();
        string GetNextUniqueId(string originalId);
        string GetNextUniqueIdNotEqualToBase(string idBase);
        System.Collections.Generic.HashSet<string> GetExistingIds();
    }
}
