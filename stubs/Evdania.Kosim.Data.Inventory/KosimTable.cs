// Stands in for the maker's library Evdania.Kosim.Data.Inventory (base of its typed tables and rows).
using System;
using System.Data;
using System.Reflection;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>A row of the inventory; every row has its inventory-wide id.</summary>
    public abstract class KosimRow : DataRow
    {
        protected KosimRow(DataRowBuilder builder) : base(builder)
        {
        }

        public int id { get { return Get<int>("id"); } set { this["id"] = value; } }

        protected T Get<T>(string column)
        {
            object value = this[column];
            return value == DBNull.Value ? default(T) : (T)value;
        }
    }

    /// <summary>A row of an inventory element that has a name and the kind of data it was made as.</summary>
    public abstract class KosimElementRow : KosimRow
    {
        protected KosimElementRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string Bezeichnung { get { return Get<string>("Bezeichnung"); } set { this["Bezeichnung"] = value; } }

        public int Datenkind { get { return Get<int>("Datenkind"); } set { this["Datenkind"] = value; } }
    }

    /// <summary>
    /// A table whose columns are the properties of its row type; numbers start at 0 and flags at
    /// false, names are empty (null) until set.
    /// </summary>
    public class KosimTable<TRow> : DataTable where TRow : KosimRow
    {
        public KosimTable(string name) : base(name)
        {
            foreach (PropertyInfo p in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!typeof(KosimRow).IsAssignableFrom(p.DeclaringType) || Columns.Contains(p.Name))
                {
                    continue;
                }
                DataColumn column = Columns.Add(p.Name, p.PropertyType);
                column.DefaultValue = p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : DBNull.Value;
            }
            PrimaryKey = new[] { Columns["id"] };
        }

        public TRow FindById(int id)
        {
            return (TRow)Rows.Find(id);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (DataRow)Activator.CreateInstance(typeof(TRow), builder);
        }
    }
}
