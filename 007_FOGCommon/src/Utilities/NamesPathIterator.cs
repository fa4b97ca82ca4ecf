using System;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Walks a path of names such as "Pipe.Manhole.Area" part by part.
    /// </summary>
    public class NamesPathIterator
    {
        private readonly string m_separator;
        private string m_pathString = string.Empty;
        private int m_position;

        public NamesPathIterator(string separator)
        {
            if (string.IsNullOrEmpty(separator))
            {
                throw new ArgumentNullException("separator");
            }
            m_separator = separator;
        }

        /// <summary>
        /// The path to walk; setting it starts again at its first part.
        /// </summary>
        public string PathString
        {
            get { return m_pathString; }
            set
            {
                m_pathString = value ?? string.Empty;
                m_position = 0;
            }
        }

        /// <summary>
        /// The next part, or an empty string when the path is walked through.
        /// </summary>
        public string GetNextPart()
        {
            if (m_position >= m_pathString.Length)
            {
                return string.Empty;
            }
            int end = m_pathString.IndexOf(m_separator, m_position, StringComparison.Ordinal);
            string part;
            if (end < 0)
            {
                part = m_pathString.Substring(m_position);
                m_position = m_pathString.Length;
            }
            else
            {
                part = m_pathString.Substring(m_position, end - m_position);
                m_position = end + m_separator.Length;
            }
            return part;
        }

        /// <summary>
        /// The rest of the path after the parts read; empty when nothing is left.
        /// </summary>
        public string GetTail()
        {
            return m_position >= m_pathString.Length ? string.Empty : m_pathString.Substring(m_position);
        }
    }
}
