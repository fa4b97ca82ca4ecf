// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StringListParser.PfadCsvParser).
using System.Collections.Generic;
using System.Text;

namespace Evdania.Extran.Data.DataObjects.StringListParser
{
    /// <summary>
    /// Writes a path (its element names in order) as one CSV line separated by ';' and reads it
    /// back. A name holding ';', '"' or a line break is quoted, with '"' doubled.
    /// </summary>
    public static class PfadCsvParser
    {
        public static string Encode(IEnumerable<string> names)
        {
            var text = new StringBuilder();
            bool first = true;
            foreach (string name in names)
            {
                if (!first)
                {
                    text.Append(';');
                }
                first = false;
                string value = name ?? string.Empty;
                if (value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) >= 0)
                {
                    text.Append('"').Append(value.Replace("\"", "\"\"")).Append('"');
                }
                else
                {
                    text.Append(value);
                }
            }
            return text.ToString();
        }

        public static List<string> Decode(string line)
        {
            var names = new List<string>();
            if (string.IsNullOrEmpty(line))
            {
                return names;
            }
            var current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        current.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ';')
                {
                    names.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            names.Add(current.ToString());
            return names;
        }
    }
}
