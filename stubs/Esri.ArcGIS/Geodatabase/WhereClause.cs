// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (WhereClause).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Evaluates the SQL where clauses the program writes: comparisons, LIKE, IN, BETWEEN, IS [NOT]
    /// NULL, AND, OR, NOT and parentheses, over field names (bare, [bracketed] or "quoted"),
    /// 'strings', numbers, TRUE/FALSE, date literals and the UPPER/LOWER/UCASE/LCASE/TRIM/LEN functions.
    /// </summary>
    internal sealed class WhereClause
    {
        private readonly List<string> m_tokens;
        private int m_pos;
        private Func<string, object> m_value;

        private WhereClause(List<string> tokens)
        {
            m_tokens = tokens;
        }

        public static Func<Func<string, object>, bool> Compile(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return _ => true;
            var tokens = Tokenize(text);
            var clause = new WhereClause(tokens);
            // Parse once to report syntax errors early.
            clause.m_value = _ => DBNull.Value;
            clause.m_pos = 0;
            clause.ParseOr();
            if (clause.m_pos != clause.m_tokens.Count) throw new ArgumentException("The where clause is not valid: " + text);
            return value =>
            {
                var c = new WhereClause(tokens) { m_value = value };
                return Truth(c.ParseOr());
            };
        }

        private static List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'')
                {
                    var sb = new StringBuilder("'");
                    i++;
                    while (i < text.Length)
                    {
                        if (text[i] == '\'' && i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        if (text[i] == '\'') { i++; break; }
                        sb.Append(text[i++]);
                    }
                    tokens.Add(sb.ToString());
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    int end = text.IndexOf(close, i + 1);
                    if (end < 0) throw new ArgumentException("The where clause is not valid: " + text);
                    tokens.Add("[" + text.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                if (c == '#')
                {
                    int end = text.IndexOf('#', i + 1);
                    tokens.Add("#" + text.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                if ("<>=!".IndexOf(c) >= 0)
                {
                    string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=") { tokens.Add(two); i += 2; continue; }
                    tokens.Add(c.ToString());
                    i++;
                    continue;
                }
                if ("(),".IndexOf(c) >= 0) { tokens.Add(c.ToString()); i++; continue; }
                if (char.IsDigit(c) || (c == '-' || c == '.') && i + 1 < text.Length && (char.IsDigit(text[i + 1]) || text[i + 1] == '.'))
                {
                    int start = i++;
                    while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.' || text[i] == 'E' || text[i] == 'e' || (text[i] == '-' || text[i] == '+') && (text[i - 1] == 'E' || text[i - 1] == 'e'))) i++;
                    tokens.Add(text.Substring(start, i - start));
                    continue;
                }
                int wordStart = i;
                while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.')) i++;
                if (i == wordStart) throw new ArgumentException("The where clause is not valid: " + text);
                tokens.Add(text.Substring(wordStart, i - wordStart));
            }
            return tokens;
        }

        private string Peek => m_pos < m_tokens.Count ? m_tokens[m_pos] : null;

        private bool Accept(string keyword)
        {
            if (Peek != null && string.Equals(Peek, keyword, StringComparison.OrdinalIgnoreCase))
            {
                m_pos++;
                return true;
            }
            return false;
        }

        private void Expect(string keyword)
        {
            if (!Accept(keyword)) throw new ArgumentException("The where clause is not valid: '" + keyword + "' expected.");
        }

        private object ParseOr()
        {
            object left = ParseAnd();
            while (Accept("OR"))
            {
                object right = ParseAnd();
                left = Truth(left) || Truth(right);
            }
            return left;
        }

        private object ParseAnd()
        {
            object left = ParseNot();
            while (Accept("AND"))
            {
                object right = ParseNot();
                left = Truth(left) && Truth(right);
            }
            return left;
        }

        private object ParseNot()
        {
            // Comparisons against null return false here rather than SQL's unknown, so NOT turns
            // them true: for a null field, NOT (A = 1) selects the row here, while SQL leaves it
            // out.
            if (Accept("NOT")) return !Truth(ParseNot());
            return ParsePredicate();
        }

        private object ParsePredicate()
        {
            object left = ParseOperand();
            if (Accept("IS"))
            {
                bool not = Accept("NOT");
                Expect("NULL");
                bool isNull = left == null || left is DBNull;
                return not ? !isNull : isNull;
            }
            bool negate = Accept("NOT");
            if (Accept("LIKE"))
            {
                object pattern = ParseOperand();
                if (IsNull(left) || IsNull(pattern)) return false;
                return negate ^ Like(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(pattern, CultureInfo.InvariantCulture));
            }
            if (Accept("IN"))
            {
                Expect("(");
                var values = new List<object>();
                if (!Accept(")"))
                {
                    do values.Add(ParseOperand()); while (Accept(","));
                    Expect(")");
                }
                if (IsNull(left)) return false;
                // A NULL in the list never matches here, so x NOT IN (1, NULL) is true for x = 2,
                // while SQL's NOT IN gives unknown and leaves that row out.
                return negate ^ values.Any(v => Compare(left, v) == 0);
            }
            if (Accept("BETWEEN"))
            {
                object low = ParseOperand();
                Expect("AND");
                object high = ParseOperand();
                if (IsNull(left)) return false;
                return negate ^ (Compare(left, low) >= 0 && Compare(left, high) <= 0);
            }
            if (negate) throw new ArgumentException("The where clause is not valid near NOT.");
            string op = Peek;
            if (op == "=" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
            {
                m_pos++;
                object right = ParseOperand();
                if (IsNull(left) || IsNull(right)) return false;
                int c = Compare(left, right);
                switch (op)
                {
                    case "=": return c == 0;
                    case "<>":
                    case "!=": return c != 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    default: return c >= 0;
                }
            }
            // An operand with no comparison after it is returned as is and judged by Truth, so a
            // clause made only of a numeric field selects rows with a nonzero value, where
            // standard SQL rejects a non-boolean search condition.
            return left;
        }

        private object ParseOperand()
        {
            string token = Peek ?? throw new ArgumentException("The where clause ends too early.");
            m_pos++;
            if (token == "(")
            {
                object inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (token.StartsWith("'")) return token.Substring(1);
            if (token.StartsWith("[")) return m_value(token.Substring(1));
            if (token.StartsWith("#")) return DateTime.Parse(token.Substring(1), CultureInfo.InvariantCulture);
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) return number;
            if (string.Equals(token, "NULL", StringComparison.OrdinalIgnoreCase)) return DBNull.Value;
            if (string.Equals(token, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(token, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            if ((string.Equals(token, "date", StringComparison.OrdinalIgnoreCase) || string.Equals(token, "timestamp", StringComparison.OrdinalIgnoreCase)) && Peek != null && Peek.StartsWith("'"))
            {
                string text = Peek.Substring(1);
                m_pos++;
                return DateTime.Parse(text, CultureInfo.InvariantCulture);
            }
            if (Peek == "(")
            {
                m_pos++;
                object argument = ParseOr();
                Expect(")");
                string name = token.ToUpperInvariant();
                if (IsNull(argument)) return DBNull.Value;
                string s = Convert.ToString(argument, CultureInfo.InvariantCulture);
                if (name == "UPPER" || name == "UCASE") return s.ToUpperInvariant();
                if (name == "LOWER" || name == "LCASE") return s.ToLowerInvariant();
                if (name == "TRIM") return s.Trim();
                if (name == "LEN") return (double)s.Length;
                throw new ArgumentException("The function " + token + " is not supported.");
            }
            return m_value(token);
        }

        private static bool IsNull(object value) => value == null || value is DBNull;

        private static bool Truth(object value)
        {
            if (value is bool b) return b;
            if (IsNull(value)) return false;
            if (value is IConvertible) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            return true;
        }

        internal static int Compare(object a, object b)
        {
            if (a is bool ab) a = ab ? 1 : 0;
            if (b is bool bb) b = bb ? 1 : 0;
            if (a is DateTime || b is DateTime)
                return Convert.ToDateTime(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDateTime(b, CultureInfo.InvariantCulture));
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (IsNumber(a) && double.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double bn))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(bn);
            if (IsNumber(b) && double.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double an))
                return an.CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        private static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        private static bool Like(string value, string pattern)
        {
            var regex = new StringBuilder("^");
            foreach (char c in pattern)
            {
                // * and ? act as wildcards here as well as % and _, so the pattern 'a*' matches
                // 'abc', where standard SQL LIKE matches only a literal asterisk.
                if (c == '%' || c == '*') regex.Append(".*");
                else if (c == '_' || c == '?') regex.Append('.');
                else regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return Regex.IsMatch(value, regex.ToString(), RegexOptions.Singleline);
        }
    }
}
