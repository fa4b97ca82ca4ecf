using System;
using System.IO;
using System.Runtime.Serialization;

namespace FOG.Common
{
    /// <summary>
    /// A library could not be loaded because an assembly of the .NET Framework it was built for is
    /// missing on this computer.
    /// </summary>
    [Serializable]
    public class FogMissingRequiredNetFrameworkException : FOGException
    {
        private static readonly string[] FrameworkAssemblyPrefixes = { "System.", "System,", "mscorlib", "netstandard", "Microsoft.Win32.", "Microsoft.CSharp", "Microsoft.VisualBasic" };

        public FogMissingRequiredNetFrameworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected FogMissingRequiredNetFrameworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gives the exception for a missing framework assembly, or null when the missing file is
        /// something else.
        /// </summary>
        public static FogMissingRequiredNetFrameworkException TryConvert(FileNotFoundException exception)
        {
            string fileName = exception?.FileName;
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            foreach (string prefix in FrameworkAssemblyPrefixes)
            {
                if (fileName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return new FogMissingRequiredNetFrameworkException(
                        string.Format(Properties.Resources.MISSING_REQUIRED_NET_FRAMEWORK_TEMPLATE, fileName), exception);
                }
            }
            return null;
        }
    }
}
