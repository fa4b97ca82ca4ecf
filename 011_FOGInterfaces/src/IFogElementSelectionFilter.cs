/*
 * Initialized for one element, then asked whether a given ID is invalid.
 */
namespace FOG.Interfaces
{
    public interface IFogElementSelectionFilter
    {
        void InitializeForElement(IFogElement element);
        bool IsInvalidId(string id);
    }
}
