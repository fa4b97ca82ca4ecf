/*
 * Outcome of a licensing task: a success flag and a message, both fixed at construction.
 */
using FOG.Interfaces;
using OBREREX.License;

namespace FOG.License.LicensingTasks
{
    public class TaskResult : ITaskResult
    {
        public TaskResult(bool isSuccessful, string message)
        {
            IsSuccessful = isSuccessful;
            Message = message;
        }
        public bool IsSuccessful
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }
    }
}
