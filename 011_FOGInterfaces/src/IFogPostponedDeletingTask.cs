/*
 * Registers element and id pairs for deletion and later deletes all of them against a structure.
 */
namespace FOG.Interfaces
{
    public interface IFogPostponedDeletingTask
    {
        void RegisterForDelete(string element, string id);

        void DeleteAll(IFogStructure structure);
    }
}
