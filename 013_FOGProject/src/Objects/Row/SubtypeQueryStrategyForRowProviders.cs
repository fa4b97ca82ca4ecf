/*
 * Narrows the base strategy's where clause for a set of row providers to a single subtype by
 * joining it with a "field = value" clause through FogQueryConstructor.And. The subtype clause is
 * built from the element's field definitions, so numeric and string fields are formatted
 * differently and enum values are reduced to their numbers.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public class SubtypeQueryStrategyForRowProviders<T> : SimpleQueryStrategyForRowProviders<T>
        where T : IFogRowProvider
    {
        public SubtypeQueryStrategyForRowProviders(IFogElement element, string subtypeFieldName, object subtypeFieldValue) 
            : base(element)
        {
            SubtypeFieldName = subtypeFieldName;
            SubtypeFieldValue = subtypeFieldValue;
        }

        private string SubtypeFieldName { get; set; }
        private object SubtypeFieldValue { get; set; }

        public override string CreateQueryFilter(IEnumerable<T> items)
        {
            var whereClauseForItems = base.CreateQueryFilter(items);

            // With no clause for the items there is nothing to query, so null is returned and the
            // subtype settings are not even checked.
            if (string.IsNullOrEmpty(whereClauseForItems))
            {
                return null;
            }

            var whereClauseForSetOfItemsWithSpecificSubtype = GetSubtypeWhereClause();

            return FogQueryConstructor.And(whereClauseForSetOfItemsWithSpecificSubtype, whereClauseForItems);
        }


        private string GetSubtypeWhereClause()
        {
            // A missing name or value makes any non-empty filter fail here, not just produce a
            // partial clause.
            if (string.IsNullOrEmpty(SubtypeFieldName) || SubtypeFieldValue == null)
            {
                throw new InvalidOperationException("Subtype is not properly specified");
            }

            var field = Element.Fields.FindESRIField(SubtypeFieldName);

            var isStringType = field.Type == ESRI.ArcGIS.Geodatabase.esriFieldType.esriFieldTypeString;

            var fieldValue = SubtypeFieldValue;

            // Enum values are converted to their underlying number, so a member whose value is 3
            // is written as 3 rather than as its name.
            if (SubtypeFieldValue.GetType().IsEnum)
            {
                var underlyingType = Enum.GetUnderlyingType(SubtypeFieldValue.GetType());
                fieldValue = Convert.ChangeType(fieldValue, underlyingType);
            }

            // Non-string fields get the value unquoted. String fields get it in single quotes,
            // with each inner quote doubled, so the value a'b becomes 'a''b'.
            return !isStringType ? 
                $"{Element.Fields.FindESRIName(SubtypeFieldName)} = {fieldValue}" 
                : $"{Element.Fields.FindESRIName(SubtypeFieldName)} = '{Convert.ToString(fieldValue).Replace("'", "''")}'"; 
        }
    }
}
