/*
 * Collects the characters of a name or path that may not be used: those the platform rejects in
 * file names or paths, plus any above code point 255. The private helpers each build a set from
 * one rule. The public methods union two of those sets, so each offending character is reported
 * once, in no guaranteed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace FOG.Project.HystemExtran7.FOG2DTools.Utilities
{
    internal class FileNameChecker
    {
        private static HashSet<char> NonStandardAsciiCharacters(string str)
        {
            if (string.IsNullOrEmpty(str)) return new HashSet<char>();
            char[] chars = str.ToCharArray();
            var result = new HashSet<char>();
            // Code points up to 255 pass, so 'é' (233) is not added while '€' (8364) is.
            foreach (char character in chars.Where(character => character > 255)) result.Add(character);
            return result;
        }

        private static HashSet<char> NotAllowedFilenameCharacters(string str)
        {
            if (string.IsNullOrEmpty(str)) return new HashSet<char>();
            char[] chars = str.ToCharArray();
            var result = new HashSet<char>();
            // The invalid file name set also holds path separators, so a name containing '\' is
            // flagged here but would pass the path check.
            foreach (var character in chars.Where(character => Path.GetInvalidFileNameChars().Contains(character))) result.Add(character);
            return result;
        }

        private static HashSet<char> NotAllowedPathCharacters(string str)
        {
            if (string.IsNullOrEmpty(str)) return new HashSet<char>();
            char[] chars = str.ToCharArray();
            var result = new HashSet<char>();
            foreach (var character in chars.Where(character => Path.GetInvalidPathChars().Contains(character))) result.Add(character);
            return result;
        }

        /// <summary>
        /// A null or empty input gives an empty array, because both helpers return empty sets for
        /// it.
        /// </summary>
        public static char[] NotAllowed2dNameCharacters(string str)
        {
            var result = NotAllowedFilenameCharacters(str);
            var result2 = NonStandardAsciiCharacters(str);
            result.UnionWith(result2);
            return result.ToArray();
        }
        public static char[] NotAllowed2dPathCharacters(string str)
        {
            var result = NotAllowedPathCharacters(str);
            var result2 = NonStandardAsciiCharacters(str);
            result.UnionWith(result2);
            return result.ToArray();
        }
    }
}
