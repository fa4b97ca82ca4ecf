/*
 * Log severity stored as a short value; Error is an alias of Critical.
 */
namespace FOG.Project.ProjectManagement.Update
{
    public enum EventType : short
    {
        Info = 1,
        Warning = 2,
        Critical = 3,
        Error = Critical
    }
}
