/*
 * Exposes the columns of a special object table as an enumerable.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogColumnCollection
    {
        IEnumerable<IFogSpecialObjectTableColumn> Columns { get; }
    }
}
