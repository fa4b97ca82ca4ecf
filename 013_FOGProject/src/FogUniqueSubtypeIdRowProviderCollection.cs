/*
 * Row provider collection that keeps its base's unique string id lookup and also restricts itself
 * to one subtype. BindToSubtype clears the content and records a field name and value. Each new
 * row then gets that value written into the field, and every standard query gets the subtype
 * condition placed in front. The binding must be set before a query runs, because the where clause
 * is refused without both a field name and a value. Copies made by MakeNewCollection carry the
 * same binding.
 */
using System;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    public class FogUniqueSubtypeIdRowProviderCollection<T> : FogUniqueIdRowProviderCollection<T> where T: IFogRowProvider
    {
        public string SubtypeFieldName { get; private set; }
        public object SubtypeFieldValue { get; private set; }

        public FogUniqueSubtypeIdRowProviderCollection(IFogElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Binds collection to the specified subtype
        /// </summary>
        /// <param name="fieldName">Subtype field name</param>
        /// <param name="value">Subtype field value</param>
        public void BindToSubtype(string fieldName, object value)
        {
            // Clearing first drops providers and ids loaded under an earlier binding, so the
            // content never mixes two subtypes.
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
            // This runs after the base has registered the provider under its id, and only then is
            // the subtype field set on the new row.
            rowProvider.Row[SubtypeFieldName] = SubtypeFieldValue;
        }

        /// <summary>
        /// Whole string
        /// </summary>
        private string GetSubtypeWhereClause()
        {
            if (string.IsNullOrEmpty(SubtypeFieldName) || SubtypeFieldValue==null)
                throw new InvalidOperationException("Subtype is not properly specified");

            var field = Element.Fields.FindESRIField(SubtypeFieldName);
            // String fields need the value in single quotes, while other field types take it
            // unquoted.
            var shouldBeQuoted = field.Type == esriFieldType.esriFieldTypeString;

            var value = SubtypeFieldValue;
            // An enum value is converted to its underlying integer type so that the clause holds a
            // number: a member whose value is 3 gives "= 3" rather than the member name.
            if (SubtypeFieldValue.GetType().IsEnum)
            {
                var type = Enum.GetUnderlyingType(SubtypeFieldValue.GetType());
                value = Convert.ChangeType(value, type);
            }

            // In the quoted branch each single quote is doubled, so a value A'B is written as
            // 'A''B'.
            if (!shouldBeQuoted)
                return String.Format("{0} = {1}", Element.Fields.FindESRIName(SubtypeFieldName), value);
            else
                return String.Format("{0} = '{1}'", Element.Fields.FindESRIName(SubtypeFieldName), value.ToString().Replace("'", "''"));
        }

        protected override string CreateStandardWhereClause()
        {
            var defClause = base.CreateStandardWhereClause();
            // When the base gives no clause, null is returned and no subtype condition is added.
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
            var ret = new FogUniqueSubtypeIdRowProviderCollection<T>(Element);
            ret.BindToSubtype(SubtypeFieldName, SubtypeFieldValue);

            return ret;
        }
    }
}
