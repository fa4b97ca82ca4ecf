/*
 * Stores and reports the minimized state of a control per task key.
 */
namespace FOG.Interfaces
{
    public interface IFogRecentMinimizedControlStates
    {
        void SetControlMinimized(string individualTask, bool minimized);

        bool IsMinimized(string individualTask);
    }
}
