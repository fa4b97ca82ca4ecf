/*
 * A row collection whose derived copies stay HeConnectionTableRowCollection instances.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection;

namespace FOG.Project.HystemExtran7.Catchment
{
    public sealed class HeConnectionTableRowCollection :
        FogConnectionTableRowCollection
    {
        protected override IFogConnectionTableRowCollection CreateInstance(IEnumerable<IFogConnectionTableRow> rows)
        {
            HeConnectionTableRowCollection collection = new HeConnectionTableRowCollection();
            // The given rows go straight into the new instance's base list.
            collection.m_connectionTableRows.AddRange(rows);
            return collection;
        }
    }
}
