/*
 * One log record made of a task, a message and a severity.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public interface ILogEntry
    {
        string Task { get; set; }

        string Message { get; set; }

        EventType Type { get; set; }
    }
}
