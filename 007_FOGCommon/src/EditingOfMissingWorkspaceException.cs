using System;

namespace FOG.Common
{
    /// <summary>
    /// Exception thrown when an edit session is asked for a workspace that isn't there.
    /// </summary>
    [Serializable]
    public sealed class EditingOfMissingWorkspaceException : FOGException
    {
        /// <summary>
        /// Constructor with specified exception string.
        /// </summary>
        /// <param name="message">Exception string.</param>
        public EditingOfMissingWorkspaceException(string message) : base(message)
        { }
    }
}
