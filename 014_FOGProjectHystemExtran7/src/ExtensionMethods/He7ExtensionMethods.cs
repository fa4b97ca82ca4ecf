/*
 * Adds a check for whether a row with the given ID value exists in a FOG element.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExtensionMethods
{
    public static class He7ExtensionMethods
    {
        public static bool ItemExists(this IFogElement element, string id)
        {
            string query = FogQueryConstructor.FieldEquals(element, element.Fields.IDField.InternalName, id);

            // Only whether the cursor returns a first row matters; the cursor is disposed before
            // returning.
            using (var cursor = FOGCursor.MakeSearchCursor(element, GdbUtils.CreateQueryFilter("", query), true))
            {
              return cursor.GetNext();
            }
        }
    }
}
