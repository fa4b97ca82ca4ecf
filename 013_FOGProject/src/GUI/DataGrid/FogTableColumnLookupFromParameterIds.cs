/*
 * Lookup listing the ids of one element from injected parameter sets, sorted by the default string
 * comparer.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupFromParameterIds : IFogTableColumnLookup, IFogParameterSetsAware
    {
        public IFogParameterSets ParameterSets { get; set; }
        public string ElementName { get; set; }

        public IEnumerable<string> CreateLookupList()
        {
            // ParameterSets must be injected first, for example by the parameter-sets initializer.
            return ParameterSets.GetElementIds(ElementName).OrderBy(name => name).ToList();
        }
    }
}
