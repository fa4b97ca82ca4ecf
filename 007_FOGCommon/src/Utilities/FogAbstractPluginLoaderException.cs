/*
 * Raised when plugin assemblies fail to load; the directory loader puts each loader error message
 * on its own line and keeps the original exception as the inner one.
 */
using System;
using System.Runtime.Serialization;

namespace FOG.Common.Utilities
{
    [Serializable]
    public class FogAbstractPluginLoaderException : Exception
    {
        public FogAbstractPluginLoaderException()
        {
        }

        public FogAbstractPluginLoaderException(string message) : base(message)
        {
        }

        public FogAbstractPluginLoaderException(string message, Exception inner) : base(message, inner)
        {
        }

        protected FogAbstractPluginLoaderException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
