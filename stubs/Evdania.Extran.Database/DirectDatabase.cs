// Stands in for the maker's library Evdania.Extran.Database (class Evdania.Extran.Database.DirectDatabase).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Direct read access to a model or result database. The stand-in keeps the database as a
    /// DataSet file (DataSet.WriteXml with schema): each table one DataTable, the program table
    /// named PROGINFO with the columns PROGRAMM and VERSION. ReadSelect understands
    /// [WITH name AS (query), ...] SELECT columns FROM sources [INNER JOIN source ON conditions]...
    /// [WHERE conditions] [ORDER BY column [DESC]]: sources are tables or WITH results, separated by
    /// commas (all combinations) and each with an optional alias; conditions are comparisons
    /// (=, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=) of a column with a literal or a column, joined by AND; columns are * or
    /// [alias.]column [AS name]. Other SQL throws NotSupportedException.
    /// </summary>
    public class DirectDatabase
    {
        public const string ProgInfoTable = "PROGINFO";

        private static readonly Regex SelectPattern = new Regex(
            @"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+(?<from>.+?)(?:\s+WHERE\s+(?<where>.+?))?(?:\s+ORDER\s+BY\s+(?<ocol>[\w.]+)(?<odesc>\s+DESC)?)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private DataSet _data;

        public string FileName { get; private set; }

        public bool IsOpen
        {
            get { return _data != null; }
        }

        public void Open(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Datenbank nicht gefunden: " + fileName, fileName);
            }
            DataSet data = new DataSet();
            data.Locale = CultureInfo.InvariantCulture;
            data.ReadXml(fileName, XmlReadMode.ReadSchema);
            _data = data;
            FileName = fileName;
        }

        public void Close()
        {
            _data = null;
        }

        public List<EvdaniaProgInfo> GetProgInfos()
        {
            List<EvdaniaProgInfo> infos = new List<EvdaniaProgInfo>();
            DataTable table = Table(ProgInfoTable);
            foreach (DataRow row in table.Rows)
            {
                infos.Add(new EvdaniaProgInfo
                {
                    Programm = Convert.ToString(row["PROGRAMM"], CultureInfo.InvariantCulture),
                    Version = table.Columns.Contains("VERSION") ? Convert.ToString(row["VERSION"], CultureInfo.InvariantCulture) : null,
                    DBVersion = table.Columns.Contains("DBVERSION") && row["DBVERSION"] != DBNull.Value ? Convert.ToInt32(row["DBVERSION"], CultureInfo.InvariantCulture) : (int?)null
                });
            }
            return infos;
        }

        public DbDataReader ReadSelect(string sql)
        {
            return Select(sql).CreateDataReader();
        }

        /// <summary>The first value of the query's first row; null when it has no row.</summary>
        public object ReadSingleValue(string sql)
        {
            DataTable table = Select(sql);
            if (table.Rows.Count == 0 || table.Columns.Count == 0)
            {
                return null;
            }
            object value = table.Rows[0][0];
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The query's rows as a table; time columns keep their DateTime type.</summary>
        public DataTable GetDataTableWithDateTime(string sql)
        {
            return Select(sql);
        }

        private DataTable Select(string sql)
        {
            return Select(sql, new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase));
        }

        private DataTable Select(string sql, Dictionary<string, DataTable> with)
        {
            sql = sql.Trim().TrimEnd(';').Trim();
            Match w = WithPattern.Match(sql);
            while (w.Success)
            {
                int close = ClosingParen(sql, w.Index + w.Length - 1);
                with[w.Groups["name"].Value] = Select(sql.Substring(w.Index + w.Length, close - w.Index - w.Length), with);
                sql = sql.Substring(close + 1).TrimStart();
                if (sql.StartsWith(","))
                {
                    sql = "WITH " + sql.Substring(1);
                }
                w = WithPattern.Match(sql);
            }

            Match m = SelectPattern.Match(sql);
            if (!m.Success)
            {
                throw new NotSupportedException("Abfrage wird nicht unterstützt: " + sql);
            }

            // Sources: tables or WITH results, each under its alias (its name without one).
            var sources = new List<KeyValuePair<string, DataTable>>();
            string[] joins = Regex.Split(m.Groups["from"].Value, @"\s+(?:INNER\s+)?JOIN\s+", RegexOptions.IgnoreCase);
            IEnumerable<Dictionary<string, DataRow>> rows = new[] { new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase) };
            foreach (string part in joins[0].Split(','))
            {
                var source = Source(part, with);
                sources.Add(source);
                rows = rows.SelectMany(r => source.Value.Rows.Cast<DataRow>().Select(x => With(r, source.Key, x))).ToList();
            }
            for (int i = 1; i < joins.Length; i++)
            {
                Match on = Regex.Match(joins[i], @"^(?<src>.+?)\s+ON\s+(?<cond>.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!on.Success)
                {
                    throw new NotSupportedException("Verknüpfung wird nicht unterstützt: " + joins[i]);
                }
                var source = Source(on.Groups["src"].Value, with);
                sources.Add(source);
                var conditions = Conditions(on.Groups["cond"].Value);
                rows = rows.SelectMany(r => source.Value.Rows.Cast<DataRow>().Select(x => With(r, source.Key, x)))
                    .Where(r => conditions.All(c => c(r, sources))).ToList();
            }
            if (m.Groups["where"].Success)
            {
                var conditions = Conditions(m.Groups["where"].Value);
                rows = rows.Where(r => conditions.All(c => c(r, sources))).ToList();
            }
            if (m.Groups["ocol"].Success)
            {
                string ocol = m.Groups["ocol"].Value;
                // Missing values come first, like the smallest value.
                rows = m.Groups["odesc"].Success
                    ? rows.OrderByDescending(r => Cell(r, sources, ocol) == null ? 0 : 1).ThenByDescending(r => Cell(r, sources, ocol)).ToList()
                    : rows.OrderBy(r => Cell(r, sources, ocol) == null ? 0 : 1).ThenBy(r => Cell(r, sources, ocol)).ToList();
            }

            // Projection: * or columns, each table.column or column, with an optional alias.
            var columns = new List<KeyValuePair<string, string>>();
            foreach (string col in m.Groups["cols"].Value.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0))
            {
                if (col == "*")
                {
                    foreach (var source in sources)
                        foreach (DataColumn c in source.Value.Columns)
                            columns.Add(new KeyValuePair<string, string>(c.ColumnName, source.Key + "." + c.ColumnName));
                    continue;
                }
                Match alias = Regex.Match(col, @"^(?<col>[\w.]+)(?:\s+AS\s+(?<alias>\w+))?$", RegexOptions.IgnoreCase);
                if (!alias.Success)
                {
                    throw new NotSupportedException("Spalte wird nicht unterstützt: " + col);
                }
                string reference = alias.Groups["col"].Value;
                string name = alias.Groups["alias"].Success ? alias.Groups["alias"].Value : reference.Substring(reference.LastIndexOf('.') + 1);
                columns.Add(new KeyValuePair<string, string>(name, reference));
            }

            DataTable result = new DataTable(sources[0].Value.TableName);
            result.Locale = CultureInfo.InvariantCulture;
            foreach (var c in columns)
            {
                string name = c.Key;
                int n = 1;
                while (result.Columns.Contains(name))
                {
                    name = c.Key + "_" + n++;
                }
                result.Columns.Add(name, Column(sources, c.Value).Value.DataType);
            }
            foreach (var row in rows)
            {
                result.Rows.Add(columns.Select(c => Cell(row, sources, c.Value) ?? DBNull.Value).ToArray());
            }
            return result;
        }

        private static readonly Regex WithPattern = new Regex(@"^WITH\s+(?<name>\w+)\s+AS\s*\(", RegexOptions.IgnoreCase);

        private static readonly Regex ConditionPattern = new Regex(
            @"^(?<lhs>[\w.]+)\s*(?<op><>|<=|>=|=|<|>)\s*(?<rhs>'(?:[^']|'')*'|-?[\d.]+|[\w.]+)$", RegexOptions.IgnoreCase);

        private static int ClosingParen(string text, int open)
        {
            int depth = 0;
            for (int i = open; i < text.Length; i++)
            {
                if (text[i] == '(') depth++;
                if (text[i] == ')' && --depth == 0) return i;
            }
            throw new NotSupportedException("Klammer nicht geschlossen: " + text);
        }

        private KeyValuePair<string, DataTable> Source(string text, Dictionary<string, DataTable> with)
        {
            string[] parts = text.Trim().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            DataTable table = with.ContainsKey(parts[0]) ? with[parts[0]] : Table(parts[0]);
            string alias = parts.Length > 2 && parts[1].Equals("AS", StringComparison.OrdinalIgnoreCase) ? parts[2] : parts.Length > 1 ? parts[1] : parts[0];
            return new KeyValuePair<string, DataTable>(alias, table);
        }

        private static Dictionary<string, DataRow> With(Dictionary<string, DataRow> row, string alias, DataRow part)
        {
            var combined = new Dictionary<string, DataRow>(row, StringComparer.OrdinalIgnoreCase);
            combined[alias] = part;
            return combined;
        }

        /// <summary>Conditions joined by AND: column compared with a literal or another column.</summary>
        private static List<Func<Dictionary<string, DataRow>, List<KeyValuePair<string, DataTable>>, bool>> Conditions(string text)
        {
            var list = new List<Func<Dictionary<string, DataRow>, List<KeyValuePair<string, DataTable>>, bool>>();
            foreach (string part in Regex.Split(text.Trim(), @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match c = ConditionPattern.Match(part.Trim());
                if (!c.Success)
                {
                    throw new NotSupportedException("Bedingung wird nicht unterstützt: " + part);
                }
                string lhs = c.Groups["lhs"].Value, op = c.Groups["op"].Value, rhs = c.Groups["rhs"].Value;
                list.Add((row, sources) =>
                {
                    object left = Cell(row, sources, lhs);
                    object right = rhs.StartsWith("'") ? rhs.Substring(1, rhs.Length - 2).Replace("''", "'")
                        : char.IsDigit(rhs[0]) || rhs[0] == '-' ? (object)double.Parse(rhs, CultureInfo.InvariantCulture)
                        : Cell(row, sources, rhs);
                    return Compare(left, op, right);
                });
            }
            return list;
        }

        private static bool Compare(object left, string op, object right)
        {
            if (left == null || right == null)
            {
                return false;
            }
            int cmp;
            if (left is string || right is string)
                cmp = string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            else if (left is DateTime || right is DateTime)
                cmp = Convert.ToDateTime(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDateTime(right, CultureInfo.InvariantCulture));
            else
                cmp = Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
            switch (op)
            {
                case "=": return cmp == 0;
                case "<>": return cmp != 0;
                case "<": return cmp < 0;
                case ">": return cmp > 0;
                case "<=": return cmp <= 0;
                default: return cmp >= 0;
            }
        }

        /// <summary>The column a reference names: alias.column, or a column that only one source has.</summary>
        private static KeyValuePair<string, DataColumn> Column(List<KeyValuePair<string, DataTable>> sources, string reference)
        {
            int dot = reference.LastIndexOf('.');
            string alias = dot >= 0 ? reference.Substring(0, dot) : null;
            string name = reference.Substring(dot + 1);
            var found = sources.Where(s => (alias == null || string.Equals(s.Key, alias, StringComparison.OrdinalIgnoreCase)) && s.Value.Columns.Contains(name)).ToList();
            if (found.Count == 0)
            {
                throw new InvalidOperationException("Spalte nicht vorhanden: " + reference);
            }
            if (found.Count > 1)
            {
                throw new InvalidOperationException("Spalte nicht eindeutig: " + reference);
            }
            return new KeyValuePair<string, DataColumn>(found[0].Key, found[0].Value.Columns[name]);
        }

        private static object Cell(Dictionary<string, DataRow> row, List<KeyValuePair<string, DataTable>> sources, string reference)
        {
            var column = Column(sources, reference);
            object value = row[column.Key][column.Value];
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// The result function the database was written for (column FUNKTION of the program
        /// table); null when the database has none.
        /// </summary>
        public string GetFunction()
        {
            if (!TableExists(ProgInfoTable))
            {
                return null;
            }
            DataTable table = Table(ProgInfoTable);
            if (!table.Columns.Contains("FUNKTION") || table.Rows.Count == 0 || table.Rows[0]["FUNKTION"] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToString(table.Rows[0]["FUNKTION"], CultureInfo.InvariantCulture);
        }

        /// <summary>True when the open database has a table of the name.</summary>
        public bool TableExists(string name)
        {
            return _data != null && _data.Tables.Contains(name);
        }

        private DataTable Table(string name)
        {
            if (_data == null)
            {
                throw new InvalidOperationException("Datenbank ist nicht geöffnet.");
            }
            if (!_data.Tables.Contains(name))
            {
                throw new InvalidOperationException("Tabelle nicht vorhanden: " + name);
            }
            return _data.Tables[name];
        }

    }
}
