/*
 * Decides whether an id is still free for an element. It queries every table in the element's
 * shared namespace group for a row whose ID field equals the id. A match in any table returns
 * false. If no table matches, or a table cannot be queried, the id is treated as unique.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using System;

namespace FOG.Project.Network.Construction.Naming
{
    public class FogSingleIdUniquenessVerifier : IFogSingleIdUniquenessVerifier
    {
        public IFogSharedNamespaceElements SharedNamespaceElements { get; set; }

        public bool IsUniqueId(IFogElement element, string id)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // Null or empty ids count as unique without querying any table.
            if (string.IsNullOrEmpty(id))
            {
                return true;
            }
            if (SharedNamespaceElements == null)
            {
                // If no namespace lookup was assigned, the default one is created on first use and
                // kept for later calls.
                SharedNamespaceElements = new FogSharedNamespaceElements();
            }

            var listOfPossibleStructures = SharedNamespaceElements.GetSharedNamespaceGroup(element);
            // A single filter is reused for every table, with only its WhereClause replaced. The
            // finally block releases it on every path, including the early return false.
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
            try
            {
                foreach (var structure in listOfPossibleStructures.Select(e => element.Structure[e]))
                {
                    try
                    {
                        queryFilter.WhereClause = FogQueryConstructor.FieldEquals(structure.Fields.IDField.ESRIName, id);
                        // Any() stops after the first row, so one match is enough. The cursor is
                        // disposed before moving to the next table.
                        using (var cursor = FOGCursor.MakeSearchCursor(structure.ESRITable, queryFilter, true))
                        {
                            if (cursor.Rows.Any())
                            {
                                return false;
                            }
                        }

                    }
                    catch
                    {
                        //Непонятно что делать. Пробую проверить следующий датасет через цикл
                        //По идее неверный идентификатор - это краевой случай
                    }
                }
            }
            finally
            {
                queryFilter.ReleaseComObject();
            }
            return true;
        }
    }
}
