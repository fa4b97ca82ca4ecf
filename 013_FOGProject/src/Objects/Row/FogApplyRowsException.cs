using System;

namespace FOG.Project.Objects.Row
{
    /// <summary>
    /// Raised when the changed rows of a collection can't be written to their table; the cause is
    /// the inner exception.
    /// </summary>
    [Serializable]
    public class FogApplyRowsException : Exception
    {
        public FogApplyRowsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
