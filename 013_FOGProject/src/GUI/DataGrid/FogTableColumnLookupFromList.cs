/*
 * Lookup that returns the fixed values given to its constructor.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTableColumnLookupFromList : IFogTableColumnLookup
    {
        private readonly string[] m_values;

        public FogTableColumnLookupFromList(params string[] values)
        {
            m_values = values;
        }

        public IEnumerable<string> CreateLookupList()
        {
            // Returns the stored array itself, in the order given.
            return m_values;
        }
    }
}
