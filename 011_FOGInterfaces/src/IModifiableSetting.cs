/*
 * Reports whether a setting was modified, with SetUnmodified to mark it unmodified.
 */
namespace FOG.Interfaces
{
    public interface IModifiableSetting
    {
        bool IsModified { get; }

        void SetUnmodified();
    }
}
