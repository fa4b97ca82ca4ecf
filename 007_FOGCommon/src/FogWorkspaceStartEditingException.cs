using System;

namespace FOG.Common
{
    /// <summary>
    /// The editor could not start editing a workspace.
    /// </summary>
    public class FogWorkspaceStartEditingException : FOGException
    {
        public FogWorkspaceStartEditingException(string message) : base(message)
        {
        }

        public FogWorkspaceStartEditingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
