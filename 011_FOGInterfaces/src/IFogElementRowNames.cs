/*
 * Declares an enumerable, indexable collection of row names tied to one element. It builds
 * where-clause strings from the names' IDs, or from OIDs or IDs, and converts itself into an
 * IFogGroupObjectNamesList.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogElementRowNames : IEnumerable<IFogRowName>
    {
        void Add(IFogRowName name);
        void Add(IEnumerable<IFogRowName> names);

        IFogRowName this[int index] { get; }

        bool Contains(IFogRowName name);

        int Count { get; }

        void Clear();

        IFogElement Element { get; }

        string MakeWhereClauseForObjectNameIds();
        string MakeWhereClauseForObjectNameOidsOrIds();
       
        IFogGroupObjectNamesList ToObjectGroupNames();
    }    
}
