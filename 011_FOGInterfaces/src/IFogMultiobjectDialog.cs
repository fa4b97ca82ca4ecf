/*
 * Accepts an object group to add to the dialog as a new structure.
 */
namespace FOG.Interfaces
{
    public interface IFogMultiobjectDialog
    {
        void AddNewStructure(IFogObjectGroup objectGroup);
    }
}
