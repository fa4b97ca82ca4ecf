using System;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    /// <summary>
    /// Thrown when the result viewer cannot do what was asked with the loaded result database; the
    /// window shows its message as a warning.
    /// </summary>
    public class He7NativeResultManagerException : Exception
    {
        public He7NativeResultManagerException(string message)
            : base(message)
        {
        }
    }
}
