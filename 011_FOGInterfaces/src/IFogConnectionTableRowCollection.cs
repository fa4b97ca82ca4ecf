/*
 * Enumerable, indexable collection of connection table rows. Filter methods return new collections
 * of changed, created, deleted, or source- or point-matched rows. Index builders serve lookups by
 * connection point or runoff source. Break operations return enumerables of rows, in unlocked-only
 * and all variants, each with an optional predicate.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogConnectionTableRowCollection : IEnumerable<IFogConnectionTableRow>
    {
        void Add( IFogConnectionTableRow item );
        void AddRange( IEnumerable<IFogConnectionTableRow> rowCollection );

        int Count { get; }
        IFogConnectionTableRowCollection FindChangedItems();
        IFogConnectionTableRowCollection FindCreatedItems();
        IFogConnectionTableRowCollection FindDeletedItems();
        IFogConnectionTableRowCollection FindItemsByRunoffSourceID( IFogRunoffSourceName runoffSourceName );
        IFogConnectionTableRowCollection FindItemsByConnectionPointID( IFogConnectionPointName connectionPointName );

        IFogConnectionTableRow this[int index] { get; }

        IConnectionTableIndexForConnectionPoint ConstructIndexForConnectionPoint(int approximateRequestCount);
        IConnectionTableIndexForRunoffSource ConstructIndexForRunoffSource(int approximateRequestCount);
        IEnumerable<IFogConnectionTableRow> BreakUnlockedConnections();
        IEnumerable<IFogConnectionTableRow> BreakAllConnections();
        /// <summary>
        /// The predicate narrows which rows are considered for breaking.
        /// </summary>
        IEnumerable<IFogConnectionTableRow> BreakUnlockedConnectionsWhere(
            System.Predicate<IFogConnectionTableRow> condition);
        IEnumerable<IFogConnectionTableRow> BreakAllConnectionsWhere(
            System.Predicate<IFogConnectionTableRow> condition );
    }
}
