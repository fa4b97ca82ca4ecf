using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Container of application-wide objects that may exist inside a session in context of a user workstation.
    /// </summary>
    public interface IFogApplicationSession : IDisposable
    {
        /// <summary>
        /// Holds the reference to the current application workflow.
        /// </summary>
        IFogApplicationWorkflow ApplicationWorkflow { get; }
    }
}
