/*
 * Stores a minimized flag per task in the user's settings: the section is "Minimized controls" and
 * the value name is the task name. A task never set reads as not minimized. No SaveSettings call
 * happens here, so persisting the change is left to the caller.
 */
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    public class FogMinimizedControlStates : IFogRecentMinimizedControlStates
    {
        private readonly IFogUser m_user;
        private const string MINIMIZED_CONTROL_STATES_TASK_ID = "Minimized controls";

        public FogMinimizedControlStates(IFogUser user)
        {
            m_user = user;
        }
        
        public void SetControlMinimized(string individualTask, bool minimized)
        {
            m_user.SetValue(MINIMIZED_CONTROL_STATES_TASK_ID, individualTask, minimized);
        }

        public bool IsMinimized(string individualTask)
        {
            return m_user.GetValue(MINIMIZED_CONTROL_STATES_TASK_ID, individualTask, false);
        }
    }
}
