// Stands in for the maker's library Evdania.BaseStructures (class CmdLineHelper).
using System.Text;

namespace Evdania.Basestructures
{
    /// <summary>Helpers for building command lines of the maker's programs.</summary>
    public static class CmdLineHelper
    {
        /// <summary>
        /// Escapes a value that the caller wraps in double quotes as one argument: a quote becomes \"
        /// and the backslashes before a quote or at the end are doubled, so the started program reads
        /// the value back unchanged.
        /// </summary>
        public static string PrepareStringForBatch(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    result.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    result.Append('\\', backslashes);
                }

                backslashes = 0;
                result.Append(c);
            }

            result.Append('\\', backslashes * 2);
            return result.ToString();
        }
    }
}
