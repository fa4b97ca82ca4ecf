/*
 * Makes new unique ids for an element and finds an element's id from its object id. Every id comes
 * from a naming strategy that the element's structure's naming policy creates for that element.
 * The overloads without a prefix use the element's own Prefix. GetIdFromOid reads only the id
 * field of the row whose OID matches.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Structure
{
    public static class FogElementExtension
    {
        public static string GetNewUniqueId(this IFogElement element, string prefix)
        {
            return element.Structure.NamingPolitics.CreateSingleItemNamingStrategy(element).GetNextUniqueIdNotEqualToBase(prefix);
        }

        public static string GetNewUniqueId(this IFogElement element)
        {
            return element.GetNewUniqueId(element.Prefix);
        }

        public static IList<string> GetNewUniqueIds(this IFogElement element, string prefix, int count)
        {
            // One strategy is created and then asked count times; a count of zero or less gives an
            // empty list.
            var strategy = element.Structure.NamingPolitics.CreateSingleItemNamingStrategy(element);
            var result = new List<string>();

            for (var i = 0; i < count; i++)
            {
                result.Add(strategy.GetNextUniqueIdNotEqualToBase(prefix));
            }

            return result;
        }

        public static IList<string> GetNewUniqueIds(this IFogElement element, int count)
        {
            return element.GetNewUniqueIds(element.Prefix, count);
        }

        public static string GetIdFromOid(this IFogElement element, int oid)
        {
            var whereClause = FogQueryConstructor.FieldEquals(element.Fields.OIDFieldName, oid);
            // The field list is limited to the id field, so the query reads no other columns.
            var fields = FogQueryConstructor.MakeFieldsList(element, true, false, element.Fields.IDField.InternalName);
            var queryFilter = GdbUtils.CreateQueryFilter(fields, whereClause);

            // FirstOrDefault gives null when no row has the given OID.
            return GdbUtils.GetValuesFromTable<string>(element.ESRITable, queryFilter, element.Fields.IDField.ESRIIndex, true).FirstOrDefault();
        }
    }
}
