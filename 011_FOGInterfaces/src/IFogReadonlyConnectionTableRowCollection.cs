/*
 * Collection of read-only connection rows that can be added singly or in bulk, counted, and
 * searched for the first row of a runoff source name.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogReadonlyConnectionTableRowCollection : IEnumerable<IFogReadonlyConnectionTableRow>
    {
        void Add(IFogReadonlyConnectionTableRow item);

        void AddRange(IEnumerable<IFogReadonlyConnectionTableRow> rowCollection);
        
        int Count { get; }

        IFogReadonlyConnectionTableRow FindFirstConnectionByRunoffAreaID(IFogRunoffSourceName runoffSourceName);
    }
}
