/*
 * Builds a query filter string from row providers; T is contravariant.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IQueryStrategyForRowProviders<in T> where T : IFogRowProvider
    {
        string CreateQueryFilter(IEnumerable<T> items);
    }
}
