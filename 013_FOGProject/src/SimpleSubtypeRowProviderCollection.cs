using System;
using System.Linq;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// Collection that is designed to provide specific subtypes. That means if set bound to <paramref name="SubtypeFieldName"/> and <paramref name="SubtypeFieldValue"/>
    /// items from <see cref="IFogElement"/> will have the same subtype when collection will create new rows
    /// </summary>
    /// <typeparam name="T"><see cref="IFogRowProvider"/> type</typeparam>
    public class SimpleSubtypeRowProviderCollection<T> : SimpleRowProviderCollection<T> where T : IFogRowProvider
    {
        /// <summary>
        /// The subtype stays unbound until BindToSubtype is called; building a where clause before
        /// that throws.
        /// </summary>
        public SimpleSubtypeRowProviderCollection(IFogElement element)
            : base(element)
        {}

        /// <summary>
        /// Obtains subtype's field name if set, otherwise return <c>null</c>
        /// </summary>
        public string SubtypeFieldName { get; private set; }

        /// <summary>
        /// Obtains subtype's field value if set, otherwise return <c>null</c>
        /// </summary>
      
        public object SubtypeFieldValue { get; private set; }

        /// <summary>
        /// Binds collection to the specified subtype
        /// </summary>
        /// <param name="fieldName">Subtype field name</param>
        /// <param name="value">Subtype field value</param>
        public void BindToSubtype(string fieldName, object value)
        {
            // Clearing comes first so no items from the previous subtype remain.
            Clear();
            SubtypeFieldName = fieldName;
            SubtypeFieldValue = value;
        }

        /// <summary>
        /// Sets subtype before new row will be created
        /// </summary>
        /// <param name="rowProvider">Row provider holder that calls this method</param>
        protected override void RegisterNewRowAction(T rowProvider)
        {
            base.RegisterNewRowAction(rowProvider);
            // Written after base registration; the subtype field name must exist in the row.
            rowProvider.Row[SubtypeFieldName] = SubtypeFieldValue;
        }

        /// <summary>
        /// Whole string
        /// </summary>
        private string GetSubtypeWhereClause()
        {
            // Fails early rather than producing a clause with an empty name or a null value.
            if (string.IsNullOrEmpty(SubtypeFieldName) || SubtypeFieldValue==null)
                throw new InvalidOperationException("Subtype is not properly specified");

            var field = Element.Fields.FindESRIField(SubtypeFieldName);
            var shouldBeQuoted = field.Type == esriFieldType.esriFieldTypeString;

            var value = SubtypeFieldValue;
            // Converts enum values to their underlying numeric type, e.g. a member with value 3
            // gives "= 3".
            if (SubtypeFieldValue.GetType().IsEnum)
            {
                var type = Enum.GetUnderlyingType(SubtypeFieldValue.GetType());
                value = Convert.ChangeType(value, type);
            }

            if (!shouldBeQuoted)
                return String.Format("{0} = {1}", Element.Fields.FindESRIName(SubtypeFieldName), value.ToString());
            else
                return String.Format("{0} = '{1}'", Element.Fields.FindESRIName(SubtypeFieldName), value.ToString().Replace("'", "''"));
        }

        /// <summary>
        /// Constructs where clause for subtype
        /// </summary>
        protected override string CreateStandardWhereClause()
        {
            var defClause = base.CreateStandardWhereClause();
            // An empty base clause gives no filter at all, even when a subtype is bound.
            if (string.IsNullOrEmpty(defClause))
                return null;

            var subtypeClause = GetSubtypeWhereClause();

            return string.Format("({0}) AND ({1})", subtypeClause, defClause);
        }

        /// <summary>
        /// Creates new collection for the same element using the same subtype
        /// </summary>
        /// <returns>Collection for same subtype</returns>
        protected override IFogRowProviderCollection<T> MakeNewCollection()
        {
            var ret = new SimpleSubtypeRowProviderCollection<T>(Element);
            // A copy keeps the subtype, so it filters and creates rows the same way.
            ret.BindToSubtype(SubtypeFieldName, SubtypeFieldValue);

            return ret;
        }
    }
}
