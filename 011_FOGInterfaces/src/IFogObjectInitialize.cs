/*
 * Declares one initialization call on an object, with no arguments or result.
 */
namespace FOG.Interfaces
{
    public interface IFogObjectInitialize
    {
        void UpdateExternalDataOwnedByNotParent();
    }
}
