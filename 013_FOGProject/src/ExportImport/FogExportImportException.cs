/*
 * An exception type that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace FOG.Project.ExportImport
{
    public class FogExportImportException : Exception
    {
        public FogExportImportException(string message) : base(message) { }

        /// <summary>
        /// Passes the cause to the base class, which exposes it as InnerException.
        /// </summary>
        public FogExportImportException(string message, Exception innerException) : base(message, innerException) { }
    }
}
