// Stands in for the maker's library Evdania.BaseStructures (attribute Evdania.BaseStructures.DBModelAttribute).
using System;

namespace Evdania.BaseStructures
{
    /// <summary>Names the database column type a property is stored as.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class DBModelAttribute : Attribute
    {
        public DBModelAttribute(string dbType)
        {
            DbType = dbType;
        }

        public string DbType { get; private set; }
    }
}
