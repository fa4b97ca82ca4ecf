/*
 * Exception thrown when a selected workspace or path cannot be used as an import source.
 */
using System;

namespace FOG.Project.DataTransfer
{
    [Serializable]
    public sealed class FogImportFromWorkspaceException : Exception
    {
        public FogImportFromWorkspaceException(string message) : base(message)
        {
        }
    }

}
