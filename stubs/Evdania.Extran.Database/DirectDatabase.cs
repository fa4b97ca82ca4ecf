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
    /// named PROGINFO with the columns PROGRAMM and VERSION. ReadSelect understands plain queries
    /// on one table: SELECT columns FROM table [WHERE column = value] [ORDER BY column]; columns may
    /// be written table.column and carry an alias (AS name). Other SQL throws NotSupportedException.
    /// </summary>
    public class DirectDatabase
    {
        public const string ProgInfoTable = "PROGINFO";

        private static readonly Regex SelectPattern = new Regex(
            @"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+(?<table>[A-Za-z_][\w]*)\s*(?:WHERE\s+(?<wcol>[\w.]+)\s*=\s*(?<wval>'(?:[^']|'')*'|-?[\d.]+))?\s*(?:ORDER\s+BY\s+(?<ocol>[\w.]+)(?<odesc>\s+DESC)?)?\s*;?\s*$",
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
                    Version = table.Columns.Contains("VERSION") ? Convert.ToString(row["VERSION"], CultureInfo.InvariantCulture) : null
                });
            }
            return infos;
        }

        public DbDataReader ReadSelect(string sql)
        {
            return Select(sql).CreateDataReader();
        }

        private DataTable Select(string sql)
        {
            Match m = SelectPattern.Match(sql);
            if (!m.Success)
            {
                throw new NotSupportedException("Abfrage wird nicht unterstützt: " + sql);
            }
            DataTable source = Table(m.Groups["table"].Value);
            IEnumerable<DataRow> rows = source.Rows.Cast<DataRow>();

            if (m.Groups["wcol"].Success)
            {
                DataColumn wcol = Column(source, m.Groups["wcol"].Value);
                string literal = m.Groups["wval"].Value;
                object value = literal.StartsWith("'")
                    ? (object)literal.Substring(1, literal.Length - 2).Replace("''", "'")
                    : double.Parse(literal, CultureInfo.InvariantCulture);
                rows = rows.Where(r => Equal(r[wcol], value));
            }
            if (m.Groups["ocol"].Success)
            {
                DataColumn ocol = Column(source, m.Groups["ocol"].Value);
                rows = m.Groups["odesc"].Success
                    ? rows.OrderByDescending(r => r[ocol] == DBNull.Value ? null : r[ocol])
                    : rows.OrderBy(r => r[ocol] == DBNull.Value ? null : r[ocol]);
            }

            List<KeyValuePair<string, DataColumn>> columns = new List<KeyValuePair<string, DataColumn>>();
            foreach (string part in SplitColumns(m.Groups["cols"].Value))
            {
                if (part == "*")
                {
                    foreach (DataColumn c in source.Columns)
                    {
                        columns.Add(new KeyValuePair<string, DataColumn>(c.ColumnName, c));
                    }
                    continue;
                }
                Match alias = Regex.Match(part, @"^(?<col>[\w.]+)(?:\s+AS\s+(?<alias>\w+))?$", RegexOptions.IgnoreCase);
                if (!alias.Success)
                {
                    throw new NotSupportedException("Spalte wird nicht unterstützt: " + part);
                }
                DataColumn column = Column(source, alias.Groups["col"].Value);
                columns.Add(new KeyValuePair<string, DataColumn>(alias.Groups["alias"].Success ? alias.Groups["alias"].Value : column.ColumnName, column));
            }

            DataTable result = new DataTable(source.TableName);
            result.Locale = CultureInfo.InvariantCulture;
            foreach (var c in columns)
            {
                string name = c.Key;
                int n = 1;
                while (result.Columns.Contains(name))
                {
                    name = c.Key + "_" + n++;
                }
                result.Columns.Add(name, c.Value.DataType);
            }
            foreach (DataRow row in rows)
            {
                result.Rows.Add(columns.Select(c => row[c.Value]).ToArray());
            }
            return result;
        }

        private static IEnumerable<string> SplitColumns(string list)
        {
            return list.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0);
        }

        private static bool Equal(object cell, object value)
        {
            if (cell == DBNull.Value)
            {
                return false;
            }
            if (value is string)
            {
                return string.Equals(Convert.ToString(cell, CultureInfo.InvariantCulture), (string)value, StringComparison.Ordinal);
            }
            return Convert.ToDouble(cell, CultureInfo.InvariantCulture) == (double)value;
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

        private static DataColumn Column(DataTable table, string name)
        {
            int dot = name.LastIndexOf('.');
            if (dot >= 0)
            {
                string tableName = name.Substring(0, dot);
                if (!string.Equals(tableName, table.TableName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new NotSupportedException("Nur eine Tabelle je Abfrage: " + name);
                }
                name = name.Substring(dot + 1);
            }
            if (!table.Columns.Contains(name))
            {
                throw new InvalidOperationException("Spalte nicht vorhanden: " + table.TableName + "." + name);
            }
            return table.Columns[name];
        }
    }
}
