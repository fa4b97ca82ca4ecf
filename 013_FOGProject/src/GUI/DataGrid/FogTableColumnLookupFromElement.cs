/*
 * Builds a sorted list of the values one field holds in a geodatabase element's table, found by
 * name in an injected structure.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupFromElement : IFogTableColumnLookup, IFogStructureAware
    {
        public IFogStructure Structure { get; set; }
        public string ElementName { get; set; }
        public string FieldName { get; set; }

        /// <summary>
        /// Throws when no structure has been injected; the values are read through GdbUtils and
        /// sorted with the default string comparer.
        /// </summary>
        public IEnumerable<string> CreateLookupList()
        {
            if (null == Structure)
            {
                throw new System.InvalidOperationException("Structure is not defined");
            }

            var element = Structure[ElementName];
            var fieldName = FieldName;
            var includedFields = FOGCursor.MakeFieldsList(element, true, false, fieldName);
            var queryFilter = GdbUtils.CreateQueryFilter(includedFields, string.Empty);
            var orderedExistingElementFieldValues =
                GdbUtils.GetValuesFromTable<string>(element.ESRITable, queryFilter, element.Fields.FindESRIIndex(fieldName), true).OrderBy(name => name).ToList();
            return orderedExistingElementFieldValues;
        }
    }
}
