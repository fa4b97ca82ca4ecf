/*
 * Notified when the current project changes, through one parameterless call.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectChangeListener
    {
        void CurrentProjectChanged();
    }
}
