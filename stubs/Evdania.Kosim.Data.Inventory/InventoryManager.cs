// Stands in for the maker's library Evdania.Kosim.Data.Inventory (class InventoryManager).
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Holds one inventory and writes it as a kdtx file: an XML document whose root KosimInventory
    /// carries the format and the calculation switches as attributes and holds one element per row,
    /// named after its table, with one child per column. Ids are unique across all tables and start
    /// at 1; 0 stands for "none".
    /// </summary>
    public class InventoryManager
    {
        public const string PeriodeKonstant = "Konstant";

        private int _nextId = 1;

        public InventoryManager(string filename)
        {
            Filename = filename;
            dsKosimInventory = new KosimInventory();
        }

        public static bool KfWert { get; set; }

        public static bool Fracht { get; set; }

        public static bool Versickerung { get; set; }

        public static bool CreateDSNFile { get; set; }

        public KosimInventory dsKosimInventory { get; private set; }

        public Formattyp Format { get; set; }

        public string Filename { get; set; }

        public void Clear()
        {
            dsKosimInventory.Clear();
            _nextId = 1;
        }

        /// <summary>Fills a new inventory: the constant period and the preset paved parameter sets.</summary>
        public void New()
        {
            Periode.Create(this, PeriodeKonstant);
            foreach (TypVorbelegungParametersatzAbflussKind kind in System.Enum.GetValues(typeof(TypVorbelegungParametersatzAbflussKind)))
            {
                int id = ParametersatzAbflussBefestigt.Create(this, DatenKind.Neu, FlaechentypParamKind.Sonstige);
                KosimInventory.ParametersatzAbflussBefestigtRow row = dsKosimInventory.ParametersatzAbflussBefestigt.FindById(id);
                row.Bezeichnung = kind.ToString();
                row.TypVorbelegung = (int)kind;
            }
        }

        /// <summary>Adds the rows a complete inventory needs once, such as the generation settings.</summary>
        public void Complete()
        {
            if (dsKosimInventory.GenerierungGebietsdaten.Rows.Count == 0)
            {
                var row = dsKosimInventory.GenerierungGebietsdaten.NewRow();
                row["id"] = NextId();
                dsKosimInventory.GenerierungGebietsdaten.Rows.Add(row);
            }
        }

        public void Write()
        {
            XElement root = new XElement("KosimInventory",
                new XAttribute("Format", Format),
                new XAttribute("KfWert", KfWert),
                new XAttribute("Fracht", Fracht),
                new XAttribute("Versickerung", Versickerung));
            foreach (System.Data.DataTable table in dsKosimInventory.Tables)
            {
                foreach (System.Data.DataRow row in table.Rows)
                {
                    root.Add(new XElement(table.TableName,
                        table.Columns.Cast<System.Data.DataColumn>()
                            .Where(c => row[c] != System.DBNull.Value)
                            .Select(c => new XElement(c.ColumnName, System.Convert.ToString(row[c], CultureInfo.InvariantCulture)))));
                }
            }
            new XDocument(root).Save(Filename);
        }

        internal int NextId()
        {
            return _nextId++;
        }

        internal T Add<T>(KosimTable<T> table, DatenKind kind) where T : KosimRow
        {
            T row = (T)table.NewRow();
            row.id = NextId();
            if (row is KosimElementRow)
            {
                ((KosimElementRow)(object)row).Datenkind = (int)kind;
            }
            table.Rows.Add(row);
            return row;
        }
    }
}
