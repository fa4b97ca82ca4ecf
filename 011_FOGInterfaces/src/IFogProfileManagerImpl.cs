/*
 * Receives the dockable window implementation when a new profile window appears.
 */
namespace FOG.Interfaces
{
    public interface IFogProfileManagerImpl
    {
        void OnNewProfileWindowImplementation(IFogDockableWindowImpl implementation);
    }
}
