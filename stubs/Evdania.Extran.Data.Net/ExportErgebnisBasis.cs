// Stands in for the maker's library Evdania.Extran.Data.Net (class ExportErgebnisBasis).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Base of the exporters of a result database: reads its result tables into row objects (the
    /// static results and the curves of nodes and links). Each
    /// kind of row has its table (named after the class in capitals, e.g. STAMMDATENKNOTEN), and
    /// each field its column (the field name in capitals); a missing table gives no rows, a missing
    /// column or an empty value leaves the field empty.
    /// </summary>
    public abstract class ExportErgebnisBasis
    {
        protected ExportErgebnisBasis(DirectDatabase ergebnisDatenbank, string zielDatei)
        {
            ErgebnisDatenbank = ergebnisDatenbank;
            ZielDatei = zielDatei;
        }

        protected DirectDatabase ErgebnisDatenbank { get; private set; }

        protected string ZielDatei { get; private set; }

        /// <summary>Writes the export to ZielDatei.</summary>
        public abstract void Exportieren();

        public List<StammdatenElement> GetStammdatenElement()
        {
            return Lies<StammdatenElement>();
        }

        public List<StammdatenKnoten> GetStammKnoten()
        {
            return Lies<StammdatenKnoten>();
        }

        /// <summary>The peak values of every kind of object; the filter names the objects to read, null reads all.</summary>
        public Bilanzdaten GetBilanzDaten(ICollection<string> bezeichnungen)
        {
            return new Bilanzdaten
            {
                listeKanten = Filter(Lies<MaxDatenKante>(), bezeichnungen, k => k.bezeichnung),
                listeKnoten = Filter(Lies<MaxDatenKnoten>(), bezeichnungen, k => k.bezeichnung),
                listeStrassenablauf = Filter(Lies<MaxDatenStrassenablauf>(), bezeichnungen, k => k.bezeichnung),
                listeRegenwasserbehandlung = Filter(Lies<MaxDatenRegenwasserbehandlung>(), bezeichnungen, k => k.Bezeichnung)
            };
        }

        public Langzeitdaten GetLangzeitDaten()
        {
            return new Langzeitdaten { listeKnoten = Lies<LangzeitDatenKnoten>() };
        }

        /// <summary>The curve of the named node, in time order; empty when the database holds none.</summary>
        public List<GanglinieKnoten> GetGanglinieKnoten(string bezeichnung)
        {
            return Lies<GanglinieKnoten>().Where(k => k.bezeichnung == bezeichnung && k.zeitpunkt != null).OrderBy(k => k.zeitpunkt).ToList();
        }

        /// <summary>The curve of the named link, in time order; empty when the database holds none.</summary>
        public List<GanglinieKante> GetGanglinieKante(string bezeichnung)
        {
            return Lies<GanglinieKante>().Where(k => k.bezeichnung == bezeichnung && k.zeitpunkt != null).OrderBy(k => k.zeitpunkt).ToList();
        }

        private static Dictionary<string, T> Filter<T>(List<T> rows, ICollection<string> names, Func<T, string> name)
        {
            var result = new Dictionary<string, T>();
            foreach (T row in rows)
            {
                string key = name(row);
                if (key != null && (names == null || names.Contains(key)))
                {
                    result[key] = row;
                }
            }
            return result;
        }

        private List<T> Lies<T>() where T : new()
        {
            var rows = new List<T>();
            string table = typeof(T).Name.ToUpperInvariant();
            if (!ErgebnisDatenbank.TableExists(table))
            {
                return rows;
            }
            using (DbDataReader reader = ErgebnisDatenbank.ReadSelect("SELECT * FROM " + table))
            {
                var columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    columns[reader.GetName(i)] = i;
                }
                while (reader.Read())
                {
                    T row = new T();
                    foreach (MemberInfo member in typeof(T).GetMembers(BindingFlags.Public | BindingFlags.Instance))
                    {
                        int column;
                        if (!columns.TryGetValue(member.Name, out column) || reader.IsDBNull(column))
                        {
                            continue;
                        }
                        Set(row, member, reader.GetValue(column));
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static void Set(object row, MemberInfo member, object value)
        {
            FieldInfo field = member as FieldInfo;
            PropertyInfo property = member as PropertyInfo;
            Type type = field != null ? field.FieldType : property?.PropertyType;
            if (type == null || (property != null && !property.CanWrite))
            {
                return;
            }
            Type inner = Nullable.GetUnderlyingType(type) ?? type;
            object converted = Convert.ChangeType(value, inner, CultureInfo.InvariantCulture);
            if (field != null)
            {
                field.SetValue(row, converted);
            }
            else
            {
                property.SetValue(row, converted, null);
            }
        }
    }
}
